/*
 * Loads a pure red, green or blue preset into one of nine colour groups (Static, Breathing,
 * Reactive, Wave, Ripple, StarryNight, Quicksand, Current, RainDrop) when that group's R, G or B
 * button is clicked. A preset fills the group's R, G, B, H, S and L boxes and its saturation and
 * brightness sliders. It then passes the colour through the group picker's HSLtoRGB,
 * SetHSLParamsFromRGB and GradientSlider, in that order. Finally it reads the boxes back to decide
 * whether the saturation slider, the picker and its marker stay usable. Each load is bracketed by
 * the group R box's bDoNotTriggerTextChange flag, and m_bColorPicker is set on every click.
 */
using System;
using System.Management;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace ZALDENIX
{
    public partial class Lighting : UserControl
    {

        /// <summary>
        /// One handler serves all 27 preset buttons and tells them apart by comparing sender by
        /// reference against each button field in turn. The tests are separate ifs rather than
        /// else-if, so every one of them is evaluated on each click. A sender that matches no
        /// button changes only m_bColorPicker. Each matching block raises the guard flag, writes
        /// the preset, converts and propagates it, redraws the gradient, sets control states from
        /// the values read back, and then lowers the flag.
        /// </summary>
        private void rgbButton_Click(object sender, RoutedEventArgs e)
        {
            // Set before any sender test, so this is true after any click, even from a control
            // that matches none of the buttons; nothing in this method sets it back to false.
            m_bColorPicker = true;
            //floating R
            if (sender == BtnStaticImglight_r)
            {
                // Only the Static R box gets the flag, not the G, B, H, S or L boxes. It stays
                // true for every write, slider change and call in the block below and is lowered
                // only after the enable and disable decisions.
                ucColorR_Static.bDoNotTriggerTextChange = true;
                {
                    // Pure red is written one channel at a time, so the boxes pass through mixed
                    // states. From a previous blue (0, 0, 255), for example, they hold (255, 0,
                    // 255) after this call and reach (255, 0, 0) only after the third write.
                    ucColorR_Static.setValue(255);
                    ucColorG_Static.setValue(0);
                    ucColorB_Static.setValue(0);
                    // Hue 0 with saturation 1.0 and lightness 0.5 is the HSL form of pure red.
                    // Chroma = (1 − |2·0.5 − 1|)·1.0 = 1, so the hue's main channel gets 255 and
                    // the other two get 0, matching the RGB triple just written.
                    ucColorH_Static.setValue(0.0);
                    ucColorS_Static.setValue(1.0);
                    ucColorL_Static.setValue(0.5);
                    // Assigning Value raises the WPF slider's ValueChanged event only when the
                    // value actually changes, and WPF coerces it into the slider's Minimum to
                    // Maximum range. The pair mirrors the S and L boxes at 1.0 and 0.5.
                    slider_S.Value = 1.0;
                    slider_B.Value = 0.5;
                    // HSLtoRGB receives only saturation and lightness, the same 1.0 and 0.5 just
                    // given to the sliders. The red, green and blue blocks pass identical
                    // arguments, so any difference in ret between them comes from state outside
                    // these two arguments.
                    ColorElements ret = ucColorPicker_Static.HSLtoRGB(1.0, 0.5);
                    // Each channel of ret is turned into an int by Convert.ToInt32. If the
                    // channels are doubles, this rounds halves to the even neighbour, so 127.5
                    // becomes 128 and 254.5 becomes 254. The method takes no group argument and is
                    // called the same way by all nine groups.
                    SetHSLParamsFromRGB(Convert.ToInt32(ret.R), Convert.ToInt32(ret.G), Convert.ToInt32(ret.B));

                    // Takes no argument and runs after SetHSLParamsFromRGB, so whatever state that
                    // call left is already in place when the gradient is recomputed.
                    GradientSlider();


                    // The decision reads the boxes back instead of reusing the preset constants,
                    // so it reflects anything the calls above wrote into them. White or black
                    // disables both the saturation slider and the picker. In HSL, white and black
                    // sit at lightness 1 and 0 whatever the saturation, so saturation has nothing
                    // to change there. The untouched red preset (255, 0, 0) fails both tests.
                    if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255) || (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
                    {
                        slider_S.IsEnabled = false;
                        ucColorPicker_Static.IsEnabled = false;
                        // Hidden, unlike Collapsed, keeps the marker's layout space, so nothing
                        // around it moves when it disappears.
                        ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        // Every colour that is neither white nor black, grey included, keeps
                        // saturation editable. The brightness slider is never enabled or disabled
                        // anywhere in this method.
                        slider_S.IsEnabled = true;

                        // Three equal channels, such as (128, 128, 128), are a grey with
                        // saturation 0 and no hue. The picker and its marker are therefore
                        // switched off, while the saturation slider enabled above stays on. Black
                        // and white never reach this test because the outer test catches them
                        // first.
                        if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                        {
                            ucColorPicker_Static.IsEnabled = false;
                            ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            // Reached whenever at least two channels differ, which the untouched
                            // red preset does. This undoes a hidden or disabled state left by an
                            // earlier grey, white or black colour.
                            ucColorPicker_Static.IsEnabled = true;
                            ucColorPicker_Static.CircleRGB.Visibility = Visibility.Visible;
                        }
                    }
                }
                // Lowered only after the state changes above, so any handler triggered by those
                // IsEnabled or Visibility changes also ran while the flag was still true.
                ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            //floating G
            if (sender == BtnStaticImglight_g)
            {
                // Same guard as in the red block. It is again placed on ucColorR_Static even
                // though this preset's main channel is green.
                ucColorR_Static.bDoNotTriggerTextChange = true;
                {
                    // From a previous red (255, 0, 0), the boxes hold (0, 0, 0) after the first
                    // write and (0, 255, 0) after the second. Anything reading them between calls
                    // would briefly see black.
                    ucColorR_Static.setValue(0);
                    ucColorG_Static.setValue(255);
                    ucColorB_Static.setValue(0);
                    // Hue 120 divided by 60 gives sector 2, whose triple is (0, C, X). X = C·(1 −
                    // |2 mod 2 − 1|) = 0, so the result is (0, 1, 0), which scales to (0, 255, 0).
                    ucColorH_Static.setValue(120);
                    ucColorS_Static.setValue(1.0);
                    ucColorL_Static.setValue(0.5);
                    // These are the same slider values as the red preset. If a slider already
                    // holds exactly that value, which is the case when switching between two of
                    // the colour presets, WPF raises no ValueChanged for it.
                    slider_S.Value = 1.0;
                    slider_B.Value = 0.5;
                    // The 120 written to the hue box is not passed here; only saturation and
                    // lightness are arguments.
                    ColorElements ret = ucColorPicker_Static.HSLtoRGB(1.0, 0.5);
                    SetHSLParamsFromRGB(Convert.ToInt32(ret.R), Convert.ToInt32(ret.G), Convert.ToInt32(ret.B));

                    // Kept after the HSL update, as in every block, so the redraw sees the new
                    // parameters rather than those of the previous colour.
                    GradientSlider();

                    // For (0, 255, 0), the white test fails at R (0 is not 255). The black test
                    // reads R (0) and then G (255) before failing, so neither branch applies
                    // unless the calls above rewrote the boxes.
                    if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255) || (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
                    {
                        slider_S.IsEnabled = false;
                        ucColorPicker_Static.IsEnabled = false;
                        ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        // Re-enabled here even if an earlier white or black colour had disabled
                        // it.
                        slider_S.IsEnabled = true;

                        // R (0) differs from G (255), so the && stops at the first comparison and
                        // the else branch runs.
                        if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                        {
                            ucColorPicker_Static.IsEnabled = false;
                            ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            // The picker and its marker are restored together, so they never end
                            // up in different states after a preset.
                            ucColorPicker_Static.IsEnabled = true;
                            ucColorPicker_Static.CircleRGB.Visibility = Visibility.Visible;
                        }
                    }
                }
                // Flag released once the green preset has fully settled.
                ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            //floating B
            if (sender == BtnStaticImglight_b)
            {
                // Guard for the blue preset. It sits on one of the six Static boxes only.
                ucColorR_Static.bDoNotTriggerTextChange = true;
                {
                    // From a previous green (0, 255, 0), the boxes stay (0, 255, 0) after this
                    // write, become (0, 0, 0) after the next, and reach (0, 0, 255) with the
                    // third.
                    ucColorR_Static.setValue(0);
                    ucColorG_Static.setValue(0);
                    ucColorB_Static.setValue(255);
                    // 240 divided by 60 gives sector 4, whose triple is (X, 0, C). X is 0 exactly
                    // at 4, so blue gets the full 255 and the other channels get 0.
                    ucColorH_Static.setValue(240);
                    ucColorS_Static.setValue(1.0);
                    ucColorL_Static.setValue(0.5);
                    // The three presets differ only in hue and in which channel holds 255;
                    // saturation and lightness are always 1.0 and 0.5.
                    slider_S.Value = 1.0;
                    slider_B.Value = 0.5;
                    ColorElements ret = ucColorPicker_Static.HSLtoRGB(1.0, 0.5);
                    // Converted and handed on exactly as in the red and green blocks.
                    SetHSLParamsFromRGB(Convert.ToInt32(ret.R), Convert.ToInt32(ret.G), Convert.ToInt32(ret.B));

                    // Runs after the HSL update, so the gradient is rebuilt from the new state.
                    GradientSlider();

                    // For (0, 0, 255), the black test reads R (0), G (0) and then B (255) before
                    // failing, the longest path of the three presets. The white test fails at R.
                    if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255) || (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
                    {
                        slider_S.IsEnabled = false;
                        ucColorPicker_Static.IsEnabled = false;
                        ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_S.IsEnabled = true;

                        // Blue has R equal to G (both 0), so only the second comparison, G (0)
                        // against B (255), rules out the grey case.
                        if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                        {
                            ucColorPicker_Static.IsEnabled = false;
                            ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            // Blue is hued, so the picker becomes available again with its marker
                            // shown.
                            ucColorPicker_Static.IsEnabled = true;
                            ucColorPicker_Static.CircleRGB.Visibility = Visibility.Visible;
                        }
                    }
                }
                // Flag cleared at the end of the blue preset; every Static preset ends with it
                // false.
                ucColorR_Static.bDoNotTriggerTextChange = false;
            }

            //breathing R
            if (sender == BtnBreathingImglight_r)
            {
                // The Breathing group repeats the Static sequence with its own boxes, picker and
                // sliders. As before, only its R box carries the guard flag.
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                {

                    // Writes go channels first, then hue, saturation and lightness, in the same
                    // order as the Static blocks. The order matters only to code that observes the
                    // boxes between calls.
                    ucColorR_Breathing.setValue(255);
                    ucColorG_Breathing.setValue(0);
                    ucColorB_Breathing.setValue(0);
                    ucColorH_Breathing.setValue(0.0);
                    ucColorS_Breathing.setValue(1.0);
                    ucColorL_Breathing.setValue(0.5);
                    // The Breathing sliders are slider_Saturation_Breathing and
                    // slider_Brighness_Breathing. They take the same 1.0 and 0.5 as the S and L
                    // boxes.
                    slider_Saturation_Breathing.Value = 1.0;
                    slider_Brighness_Breathing.Value = 0.5;
                    // The conversion runs on ucColorPicker_Breathing, this group's own picker,
                    // with the same fixed saturation and lightness.
                    ColorElements ret = ucColorPicker_Breathing.HSLtoRGB(1.0, 0.5);
                    // The Breathing controls are not passed to this call; it is made exactly as in
                    // the Static blocks.
                    SetHSLParamsFromRGB(Convert.ToInt32(ret.R), Convert.ToInt32(ret.G), Convert.ToInt32(ret.B));

                    GradientSlider();


                    // For red, the white test reads R (255) and then G (0) before failing, and the
                    // black test fails at R. This leaves the colour in the hued branch.
                    if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) || (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
                    {
                        slider_Saturation_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_Breathing.IsEnabled = true;

                        // R 255 against G 0 fails at once, so the Breathing picker stays enabled
                        // for the red preset.
                        if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                        {
                            ucColorPicker_Breathing.IsEnabled = false;
                            ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            ucColorPicker_Breathing.IsEnabled = true;
                            ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                        }
                    }
                }
                // Released only after the Breathing picker and marker states are settled.
                ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
            //breathing G
            if (sender == BtnBreathingImglight_g)
            {
                // Guard on ucColorR_Breathing for the green preset.
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                {

                    // Pure green (0, 255, 0), followed by hue 120 with saturation 1.0 and
                    // lightness 0.5.
                    ucColorR_Breathing.setValue(0);
                    ucColorG_Breathing.setValue(255);
                    ucColorB_Breathing.setValue(0);
                    ucColorH_Breathing.setValue(120);
                    ucColorS_Breathing.setValue(1.0);
                    ucColorL_Breathing.setValue(0.5);
                    // Both sliders are set before the conversion, so any ValueChanged handlers on
                    // them have already run when HSLtoRGB starts.
                    slider_Saturation_Breathing.Value = 1.0;
                    slider_Brighness_Breathing.Value = 0.5;
                    ColorElements ret = ucColorPicker_Breathing.HSLtoRGB(1.0, 0.5);
                    SetHSLParamsFromRGB(Convert.ToInt32(ret.R), Convert.ToInt32(ret.G), Convert.ToInt32(ret.B));

                    GradientSlider();


                    // For green, the white test fails at R (0) and the black test fails at G (255)
                    // after R passed.
                    if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) || (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
                    {
                        slider_Saturation_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_Breathing.IsEnabled = true;

                        // The first comparison, 0 against 255, already fails, so the hued branch
                        // re-enables the picker.
                        if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                        {
                            ucColorPicker_Breathing.IsEnabled = false;
                            ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            ucColorPicker_Breathing.IsEnabled = true;
                            ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                        }
                    }
                }
                // Guard lowered for the Breathing green preset.
                ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
            //breathing B
            if (sender == BtnBreathingImglight_b)
            {
                // Guard for the Breathing blue preset.
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                {

                    ucColorR_Breathing.setValue(0);
                    ucColorG_Breathing.setValue(0);
                    // B takes 255 last, so only after this call do the boxes hold the finished
                    // blue.
                    ucColorB_Breathing.setValue(255);
                    // Hue 240 is stored next to the RGB values directly rather than derived from
                    // them.
                    ucColorH_Breathing.setValue(240);
                    ucColorS_Breathing.setValue(1.0);
                    ucColorL_Breathing.setValue(0.5);
                    slider_Saturation_Breathing.Value = 1.0;
                    slider_Brighness_Breathing.Value = 0.5;
                    ColorElements ret = ucColorPicker_Breathing.HSLtoRGB(1.0, 0.5);
                    SetHSLParamsFromRGB(Convert.ToInt32(ret.R), Convert.ToInt32(ret.G), Convert.ToInt32(ret.B));

                    GradientSlider();


                    // The black test reaches B before failing: R 0, G 0, B 255.
                    if ((ucColorR_Breathing.getValue() == 255 && ucColorG_Breathing.getValue() == 255 && ucColorB_Breathing.getValue() == 255) || (ucColorR_Breathing.getValue() == 0 && ucColorG_Breathing.getValue() == 0 && ucColorB_Breathing.getValue() == 0))
                    {
                        slider_Saturation_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.IsEnabled = false;
                        ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_Breathing.IsEnabled = true;

                        // R equals G here, but G (0) does not equal B (255), so the picker and its
                        // marker are shown.
                        if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                        {
                            ucColorPicker_Breathing.IsEnabled = false;
                            ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            ucColorPicker_Breathing.IsEnabled = true;
                            ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                        }
                    }
                }
                // Flag cleared for the Breathing blue preset.
                ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }

            //reactive R
            if (sender == BtnReactiveImglight_r)
            {
                // The Reactive red preset follows the same steps against the Reactive boxes,
                // picker and sliders.
                ucColorR_Reactive.bDoNotTriggerTextChange = true;
                {

                    ucColorR_Reactive.setValue(255);
                    ucColorG_Reactive.setValue(0);
                    ucColorB_Reactive.setValue(0);
                    ucColorH_Reactive.setValue(0.0);
                    ucColorS_Reactive.setValue(1.0);
                    ucColorL_Reactive.setValue(0.5);
                    // The Reactive sliders are slider_Saturation_Reactive and
                    // slider_Brighness_Reactive, and both are set before the conversion call.
                    slider_Saturation_Reactive.Value = 1.0;
                    slider_Brighness_Reactive.Value = 0.5;
                    // Fixed arguments (1.0, 0.5) again, on ucColorPicker_Reactive.
                    ColorElements ret = ucColorPicker_Reactive.HSLtoRGB(1.0, 0.5);
                    SetHSLParamsFromRGB(Convert.ToInt32(ret.R), Convert.ToInt32(ret.G), Convert.ToInt32(ret.B));

                    // Redraws after the parameters are updated; it receives no reference to the
                    // Reactive controls.
                    GradientSlider();


                    // White and black lock saturation; red (255, 0, 0) matches neither.
                    if ((ucColorR_Reactive.getValue() == 255 && ucColorG_Reactive.getValue() == 255 && ucColorB_Reactive.getValue() == 255) || (ucColorR_Reactive.getValue() == 0 && ucColorG_Reactive.getValue() == 0 && ucColorB_Reactive.getValue() == 0))
                    {
                        slider_Saturation_Reactive.IsEnabled = false;
                        ucColorPicker_Reactive.IsEnabled = false;
                        ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_Reactive.IsEnabled = true;

                        // Grey switches off only the hue picker and its marker; for red, the first
                        // comparison already fails.
                        if (ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue() && ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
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
                // Flag cleared after the Reactive red preset.
                ucColorR_Reactive.bDoNotTriggerTextChange = false;
            }
            //reactive G
            if (sender == BtnReactiveImglight_g)
            {
                // Guard on ucColorR_Reactive for the green preset.
                ucColorR_Reactive.bDoNotTriggerTextChange = true;
                {

                    ucColorR_Reactive.setValue(0);
                    ucColorG_Reactive.setValue(255);
                    ucColorB_Reactive.setValue(0);
                    // Hue 120 marks green on the HSL circle, a third of the way round from red at
                    // 0.
                    ucColorH_Reactive.setValue(120);
                    ucColorS_Reactive.setValue(1.0);
                    ucColorL_Reactive.setValue(0.5);
                    slider_Saturation_Reactive.Value = 1.0;
                    slider_Brighness_Reactive.Value = 0.5;
                    ColorElements ret = ucColorPicker_Reactive.HSLtoRGB(1.0, 0.5);
                    SetHSLParamsFromRGB(Convert.ToInt32(ret.R), Convert.ToInt32(ret.G), Convert.ToInt32(ret.B));

                    GradientSlider();


                    // Green fails the white test at R and the black test at G.
                    if ((ucColorR_Reactive.getValue() == 255 && ucColorG_Reactive.getValue() == 255 && ucColorB_Reactive.getValue() == 255) || (ucColorR_Reactive.getValue() == 0 && ucColorG_Reactive.getValue() == 0 && ucColorB_Reactive.getValue() == 0))
                    {
                        slider_Saturation_Reactive.IsEnabled = false;
                        ucColorPicker_Reactive.IsEnabled = false;
                        ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_Reactive.IsEnabled = true;

                        // 0 against 255 fails immediately, so the Reactive picker becomes usable.
                        if (ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue() && ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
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
                // Flag released for the Reactive green preset.
                ucColorR_Reactive.bDoNotTriggerTextChange = false;
            }
            //reactive B
            if (sender == BtnReactiveImglight_b)
            {
                // Guard for the Reactive blue preset.
                ucColorR_Reactive.bDoNotTriggerTextChange = true;
                {

                    ucColorR_Reactive.setValue(0);
                    ucColorG_Reactive.setValue(0);
                    ucColorB_Reactive.setValue(255);
                    // Hue 240 is two thirds of the way round the circle, the blue point.
                    ucColorH_Reactive.setValue(240);
                    ucColorS_Reactive.setValue(1.0);
                    ucColorL_Reactive.setValue(0.5);
                    slider_Saturation_Reactive.Value = 1.0;
                    slider_Brighness_Reactive.Value = 0.5;
                    ColorElements ret = ucColorPicker_Reactive.HSLtoRGB(1.0, 0.5);
                    SetHSLParamsFromRGB(Convert.ToInt32(ret.R), Convert.ToInt32(ret.G), Convert.ToInt32(ret.B));

                    GradientSlider();


                    // Blue survives the first two reads of the black test and fails at B.
                    if ((ucColorR_Reactive.getValue() == 255 && ucColorG_Reactive.getValue() == 255 && ucColorB_Reactive.getValue() == 255) || (ucColorR_Reactive.getValue() == 0 && ucColorG_Reactive.getValue() == 0 && ucColorB_Reactive.getValue() == 0))
                    {
                        slider_Saturation_Reactive.IsEnabled = false;
                        ucColorPicker_Reactive.IsEnabled = false;
                        ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_Reactive.IsEnabled = true;

                        // The R-to-G check passes (0 = 0), and the G-to-B check (0 against 255)
                        // rejects grey.
                        if (ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue() && ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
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
                // Flag cleared for the Reactive blue preset.
                ucColorR_Reactive.bDoNotTriggerTextChange = false;
            }

            //wave R
            if (sender == BtnWaveImglight_r)
            {
                // The Wave group's red preset uses the Wave boxes, picker and sliders in the same
                // order as the other groups.
                ucColorR_Wave.bDoNotTriggerTextChange = true;
                {

                    ucColorR_Wave.setValue(255);
                    ucColorG_Wave.setValue(0);
                    ucColorB_Wave.setValue(0);
                    ucColorH_Wave.setValue(0.0);
                    ucColorS_Wave.setValue(1.0);
                    ucColorL_Wave.setValue(0.5);
                    // slider_Saturation_Wave and slider_Brighness_Wave mirror the S and L boxes at
                    // 1.0 and 0.5.
                    slider_Saturation_Wave.Value = 1.0;
                    slider_Brighness_Wave.Value = 0.5;
                    // Converted on ucColorPicker_Wave.
                    ColorElements ret = ucColorPicker_Wave.HSLtoRGB(1.0, 0.5);
                    SetHSLParamsFromRGB(Convert.ToInt32(ret.R), Convert.ToInt32(ret.G), Convert.ToInt32(ret.B));

                    GradientSlider();


                    // Red: the white test fails at G, the black test at R.
                    if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) || (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                    {
                        slider_Saturation_Wave.IsEnabled = false;
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_Wave.IsEnabled = true;

                        // Unequal channels keep the Wave picker enabled with its marker visible.
                        if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                        {
                            ucColorPicker_Wave.IsEnabled = false;
                            ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            ucColorPicker_Wave.IsEnabled = true;
                            ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Visible;
                        }
                    }
                }
                // Flag cleared for the Wave red preset.
                ucColorR_Wave.bDoNotTriggerTextChange = false;
            }
            //wave G
            if (sender == BtnWaveImglight_g)
            {
                // Guard for the Wave green preset.
                ucColorR_Wave.bDoNotTriggerTextChange = true;
                {

                    // R is zeroed first, so coming from red the Wave boxes pass through black
                    // before green arrives.
                    ucColorR_Wave.setValue(0);
                    ucColorG_Wave.setValue(255);
                    ucColorB_Wave.setValue(0);
                    ucColorH_Wave.setValue(120);
                    ucColorS_Wave.setValue(1.0);
                    ucColorL_Wave.setValue(0.5);
                    slider_Saturation_Wave.Value = 1.0;
                    slider_Brighness_Wave.Value = 0.5;
                    ColorElements ret = ucColorPicker_Wave.HSLtoRGB(1.0, 0.5);
                    SetHSLParamsFromRGB(Convert.ToInt32(ret.R), Convert.ToInt32(ret.G), Convert.ToInt32(ret.B));

                    GradientSlider();


                    // Green fails both tests; the saturation slider is enabled below.
                    if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) || (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                    {
                        slider_Saturation_Wave.IsEnabled = false;
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_Wave.IsEnabled = true;

                        // The channels differ, so the hue picker is usable.
                        if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                        {
                            ucColorPicker_Wave.IsEnabled = false;
                            ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            ucColorPicker_Wave.IsEnabled = true;
                            ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Visible;
                        }
                    }
                }
                // Flag cleared for the Wave green preset.
                ucColorR_Wave.bDoNotTriggerTextChange = false;
            }
            //wave B
            if (sender == BtnWaveImglight_b)
            {
                // Guard for the Wave blue preset.
                ucColorR_Wave.bDoNotTriggerTextChange = true;
                {

                    ucColorR_Wave.setValue(0);
                    ucColorG_Wave.setValue(0);
                    ucColorB_Wave.setValue(255);
                    // Hue 240 pairs with the (0, 0, 255) triple written just above.
                    ucColorH_Wave.setValue(240);
                    ucColorS_Wave.setValue(1.0);
                    ucColorL_Wave.setValue(0.5);
                    slider_Saturation_Wave.Value = 1.0;
                    slider_Brighness_Wave.Value = 0.5;
                    ColorElements ret = ucColorPicker_Wave.HSLtoRGB(1.0, 0.5);
                    SetHSLParamsFromRGB(Convert.ToInt32(ret.R), Convert.ToInt32(ret.G), Convert.ToInt32(ret.B));

                    GradientSlider();


                    // The black test stops at B (255), so blue counts as hued.
                    if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) || (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                    {
                        slider_Saturation_Wave.IsEnabled = false;
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_Wave.IsEnabled = true;

                        // Because R and G are equal for blue, grey is ruled out only by the G-to-B
                        // comparison.
                        if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                        {
                            ucColorPicker_Wave.IsEnabled = false;
                            ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            ucColorPicker_Wave.IsEnabled = true;
                            ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Visible;
                        }
                    }
                }
                // Flag cleared for the Wave blue preset.
                ucColorR_Wave.bDoNotTriggerTextChange = false;
            }

            //ripple R
            if (sender == BtnRippleImglight_r)
            {
                // The Ripple red preset repeats the sequence with the Ripple controls.
                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                {

                    ucColorR_Ripple.setValue(255);
                    ucColorG_Ripple.setValue(0);
                    ucColorB_Ripple.setValue(0);
                    ucColorH_Ripple.setValue(0.0);
                    ucColorS_Ripple.setValue(1.0);
                    ucColorL_Ripple.setValue(0.5);
                    // Assigning the same value a slider already holds raises no ValueChanged, so
                    // repeated clicks on a preset are quieter than the first.
                    slider_Saturation_Ripple.Value = 1.0;
                    slider_Brighness_Ripple.Value = 0.5;
                    // Converted on ucColorPicker_Ripple with saturation 1.0 and lightness 0.5.
                    ColorElements ret = ucColorPicker_Ripple.HSLtoRGB(1.0, 0.5);
                    SetHSLParamsFromRGB(Convert.ToInt32(ret.R), Convert.ToInt32(ret.G), Convert.ToInt32(ret.B));

                    GradientSlider();


                    // Red is neither all 255 nor all 0, so the saturation slider is not locked.
                    if ((ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255) || (ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0))
                    {
                        slider_Saturation_Ripple.IsEnabled = false;
                        ucColorPicker_Ripple.IsEnabled = false;
                        ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_Ripple.IsEnabled = true;

                        // Red's unequal channels send control to the branch that shows the marker.
                        if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())
                        {
                            ucColorPicker_Ripple.IsEnabled = false;
                            ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            ucColorPicker_Ripple.IsEnabled = true;
                            ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Visible;
                        }
                    }
                }
                // Flag cleared for the Ripple red preset.
                ucColorR_Ripple.bDoNotTriggerTextChange = false;
            }
            //ripple G
            if (sender == BtnRippleImglight_g)
            {
                // Guard for the Ripple green preset.
                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                {

                    ucColorR_Ripple.setValue(0);
                    ucColorG_Ripple.setValue(255);
                    ucColorB_Ripple.setValue(0);
                    // Hue 120 with full saturation and mid lightness is (0, 255, 0), consistent
                    // with the channel writes.
                    ucColorH_Ripple.setValue(120);
                    ucColorS_Ripple.setValue(1.0);
                    ucColorL_Ripple.setValue(0.5);
                    slider_Saturation_Ripple.Value = 1.0;
                    slider_Brighness_Ripple.Value = 0.5;
                    ColorElements ret = ucColorPicker_Ripple.HSLtoRGB(1.0, 0.5);
                    SetHSLParamsFromRGB(Convert.ToInt32(ret.R), Convert.ToInt32(ret.G), Convert.ToInt32(ret.B));

                    GradientSlider();


                    // The white test fails at R = 0. The black test passes R and fails at G = 255.
                    if ((ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255) || (ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0))
                    {
                        slider_Saturation_Ripple.IsEnabled = false;
                        ucColorPicker_Ripple.IsEnabled = false;
                        ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_Ripple.IsEnabled = true;

                        // Green is hued, so the Ripple picker is enabled.
                        if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())
                        {
                            ucColorPicker_Ripple.IsEnabled = false;
                            ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            ucColorPicker_Ripple.IsEnabled = true;
                            ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Visible;
                        }
                    }
                }
                // Flag cleared for the Ripple green preset.
                ucColorR_Ripple.bDoNotTriggerTextChange = false;
            }
            //ripple B
            if (sender == BtnRippleImglight_b)
            {
                // Guard for the Ripple blue preset.
                ucColorR_Ripple.bDoNotTriggerTextChange = true;
                {

                    ucColorR_Ripple.setValue(0);
                    ucColorG_Ripple.setValue(0);
                    ucColorB_Ripple.setValue(255);
                    // Hue 240 matches the blue triple above.
                    ucColorH_Ripple.setValue(240);
                    ucColorS_Ripple.setValue(1.0);
                    ucColorL_Ripple.setValue(0.5);
                    slider_Saturation_Ripple.Value = 1.0;
                    slider_Brighness_Ripple.Value = 0.5;
                    ColorElements ret = ucColorPicker_Ripple.HSLtoRGB(1.0, 0.5);
                    SetHSLParamsFromRGB(Convert.ToInt32(ret.R), Convert.ToInt32(ret.G), Convert.ToInt32(ret.B));

                    GradientSlider();


                    // Blue fails the black test only at its third read.
                    if ((ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255) || (ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0))
                    {
                        slider_Saturation_Ripple.IsEnabled = false;
                        ucColorPicker_Ripple.IsEnabled = false;
                        ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_Ripple.IsEnabled = true;

                        // G (0) against B (255) rules out grey.
                        if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())
                        {
                            ucColorPicker_Ripple.IsEnabled = false;
                            ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            ucColorPicker_Ripple.IsEnabled = true;
                            ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Visible;
                        }
                    }
                }
                // Flag cleared for the Ripple blue preset.
                ucColorR_Ripple.bDoNotTriggerTextChange = false;
            }

            //starry night R
            if (sender == BtnStarryNightImglight_r)
            {
                // The StarryNight red preset repeats the sequence with the StarryNight boxes,
                // picker and sliders.
                ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                {

                    ucColorR_StarryNight.setValue(255);
                    ucColorG_StarryNight.setValue(0);
                    ucColorB_StarryNight.setValue(0);
                    ucColorH_StarryNight.setValue(0.0);
                    ucColorS_StarryNight.setValue(1.0);
                    ucColorL_StarryNight.setValue(0.5);
                    // These are slider_Saturation_StarryNight and slider_Brighness_StarryNight;
                    // WPF coerces both values into each slider's own range.
                    slider_Saturation_StarryNight.Value = 1.0;
                    slider_Brighness_StarryNight.Value = 0.5;
                    // Converted on ucColorPicker_StarryNight.
                    ColorElements ret = ucColorPicker_StarryNight.HSLtoRGB(1.0, 0.5);
                    SetHSLParamsFromRGB(Convert.ToInt32(ret.R), Convert.ToInt32(ret.G), Convert.ToInt32(ret.B));

                    GradientSlider();


                    // Red passes neither the white test nor the black test.
                    if ((ucColorR_StarryNight.getValue() == 255 && ucColorG_StarryNight.getValue() == 255 && ucColorB_StarryNight.getValue() == 255) || (ucColorR_StarryNight.getValue() == 0 && ucColorG_StarryNight.getValue() == 0 && ucColorB_StarryNight.getValue() == 0))
                    {
                        slider_Saturation_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_StarryNight.IsEnabled = true;

                        // The first comparison fails for red, so the marker is shown.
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
                // Flag cleared for the StarryNight red preset.
                ucColorR_StarryNight.bDoNotTriggerTextChange = false;
            }
            //starry night G
            if (sender == BtnStarryNightImglight_g)
            {
                // Guard for the StarryNight green preset.
                ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                {

                    ucColorR_StarryNight.setValue(0);
                    ucColorG_StarryNight.setValue(255);
                    ucColorB_StarryNight.setValue(0);
                    // Hue 120 is stored alongside the green triple.
                    ucColorH_StarryNight.setValue(120);
                    ucColorS_StarryNight.setValue(1.0);
                    ucColorL_StarryNight.setValue(0.5);
                    slider_Saturation_StarryNight.Value = 1.0;
                    slider_Brighness_StarryNight.Value = 0.5;
                    ColorElements ret = ucColorPicker_StarryNight.HSLtoRGB(1.0, 0.5);
                    SetHSLParamsFromRGB(Convert.ToInt32(ret.R), Convert.ToInt32(ret.G), Convert.ToInt32(ret.B));

                    GradientSlider();


                    // Green fails both tests, keeping saturation editable.
                    if ((ucColorR_StarryNight.getValue() == 255 && ucColorG_StarryNight.getValue() == 255 && ucColorB_StarryNight.getValue() == 255) || (ucColorR_StarryNight.getValue() == 0 && ucColorG_StarryNight.getValue() == 0 && ucColorB_StarryNight.getValue() == 0))
                    {
                        slider_Saturation_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_StarryNight.IsEnabled = true;

                        // R and G differ, so the picker is enabled.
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
                // Flag cleared for the StarryNight green preset.
                ucColorR_StarryNight.bDoNotTriggerTextChange = false;
            }
            //starry night B
            if (sender == BtnStarryNightImglight_b)
            {
                // Guard for the StarryNight blue preset.
                ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                {

                    ucColorR_StarryNight.setValue(0);
                    ucColorG_StarryNight.setValue(0);
                    ucColorB_StarryNight.setValue(255);
                    // Hue 240 with S 1.0 and L 0.5 gives blue (0, 0, 255).
                    ucColorH_StarryNight.setValue(240);
                    ucColorS_StarryNight.setValue(1.0);
                    ucColorL_StarryNight.setValue(0.5);
                    slider_Saturation_StarryNight.Value = 1.0;
                    slider_Brighness_StarryNight.Value = 0.5;
                    ColorElements ret = ucColorPicker_StarryNight.HSLtoRGB(1.0, 0.5);
                    SetHSLParamsFromRGB(Convert.ToInt32(ret.R), Convert.ToInt32(ret.G), Convert.ToInt32(ret.B));

                    GradientSlider();


                    // Blue reads all three boxes in the black test before it fails.
                    if ((ucColorR_StarryNight.getValue() == 255 && ucColorG_StarryNight.getValue() == 255 && ucColorB_StarryNight.getValue() == 255) || (ucColorR_StarryNight.getValue() == 0 && ucColorG_StarryNight.getValue() == 0 && ucColorB_StarryNight.getValue() == 0))
                    {
                        slider_Saturation_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.IsEnabled = false;
                        ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_StarryNight.IsEnabled = true;

                        // Only the G-to-B comparison separates blue from grey.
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
                // Flag cleared for the StarryNight blue preset.
                ucColorR_StarryNight.bDoNotTriggerTextChange = false;
            }

            //quicksand R
            if (sender == BtnQuicksandImglight_r)
            {
                // The Quicksand red preset repeats the sequence with the Quicksand controls.
                ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                {

                    ucColorR_Quicksand.setValue(255);
                    ucColorG_Quicksand.setValue(0);
                    ucColorB_Quicksand.setValue(0);
                    ucColorH_Quicksand.setValue(0.0);
                    ucColorS_Quicksand.setValue(1.0);
                    ucColorL_Quicksand.setValue(0.5);
                    // slider_Saturation_Quicksand and slider_Brighness_Quicksand take the preset's
                    // saturation and lightness.
                    slider_Saturation_Quicksand.Value = 1.0;
                    slider_Brighness_Quicksand.Value = 0.5;
                    // Converted on ucColorPicker_Quicksand.
                    ColorElements ret = ucColorPicker_Quicksand.HSLtoRGB(1.0, 0.5);
                    SetHSLParamsFromRGB(Convert.ToInt32(ret.R), Convert.ToInt32(ret.G), Convert.ToInt32(ret.B));

                    GradientSlider();


                    // Red fails both tests.
                    if ((ucColorR_Quicksand.getValue() == 255 && ucColorG_Quicksand.getValue() == 255 && ucColorB_Quicksand.getValue() == 255) || (ucColorR_Quicksand.getValue() == 0 && ucColorG_Quicksand.getValue() == 0 && ucColorB_Quicksand.getValue() == 0))
                    {
                        slider_Saturation_Quicksand.IsEnabled = false;
                        ucColorPicker_Quicksand.IsEnabled = false;
                        ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_Quicksand.IsEnabled = true;

                        // Unequal channels show the Quicksand marker.
                        if (ucColorR_Quicksand.getValue() == ucColorG_Quicksand.getValue() && ucColorG_Quicksand.getValue() == ucColorB_Quicksand.getValue())
                        {
                            ucColorPicker_Quicksand.IsEnabled = false;
                            ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            ucColorPicker_Quicksand.IsEnabled = true;
                            ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Visible;
                        }
                    }
                }
                // Flag cleared for the Quicksand red preset.
                ucColorR_Quicksand.bDoNotTriggerTextChange = false;
            }
            //quicksand G
            if (sender == BtnQuicksandImglight_g)
            {
                // Guard for the Quicksand green preset.
                ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                {

                    ucColorR_Quicksand.setValue(0);
                    ucColorG_Quicksand.setValue(255);
                    ucColorB_Quicksand.setValue(0);
                    // Hue 120 sits between red at 0 and blue at 240.
                    ucColorH_Quicksand.setValue(120);
                    ucColorS_Quicksand.setValue(1.0);
                    ucColorL_Quicksand.setValue(0.5);
                    slider_Saturation_Quicksand.Value = 1.0;
                    slider_Brighness_Quicksand.Value = 0.5;
                    ColorElements ret = ucColorPicker_Quicksand.HSLtoRGB(1.0, 0.5);
                    SetHSLParamsFromRGB(Convert.ToInt32(ret.R), Convert.ToInt32(ret.G), Convert.ToInt32(ret.B));

                    GradientSlider();


                    // Green fails both the white and the black test.
                    if ((ucColorR_Quicksand.getValue() == 255 && ucColorG_Quicksand.getValue() == 255 && ucColorB_Quicksand.getValue() == 255) || (ucColorR_Quicksand.getValue() == 0 && ucColorG_Quicksand.getValue() == 0 && ucColorB_Quicksand.getValue() == 0))
                    {
                        slider_Saturation_Quicksand.IsEnabled = false;
                        ucColorPicker_Quicksand.IsEnabled = false;
                        ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_Quicksand.IsEnabled = true;

                        // The channels differ, so the picker is enabled.
                        if (ucColorR_Quicksand.getValue() == ucColorG_Quicksand.getValue() && ucColorG_Quicksand.getValue() == ucColorB_Quicksand.getValue())
                        {
                            ucColorPicker_Quicksand.IsEnabled = false;
                            ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            ucColorPicker_Quicksand.IsEnabled = true;
                            ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Visible;
                        }
                    }
                }
                // Flag cleared for the Quicksand green preset.
                ucColorR_Quicksand.bDoNotTriggerTextChange = false;
            }
            //quicksand B
            if (sender == BtnQuicksandImglight_b)
            {
                // Guard for the Quicksand blue preset.
                ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                {

                    ucColorR_Quicksand.setValue(0);
                    ucColorG_Quicksand.setValue(0);
                    ucColorB_Quicksand.setValue(255);
                    // Hue 240 matches the blue triple.
                    ucColorH_Quicksand.setValue(240);
                    ucColorS_Quicksand.setValue(1.0);
                    ucColorL_Quicksand.setValue(0.5);
                    slider_Saturation_Quicksand.Value = 1.0;
                    slider_Brighness_Quicksand.Value = 0.5;
                    ColorElements ret = ucColorPicker_Quicksand.HSLtoRGB(1.0, 0.5);
                    SetHSLParamsFromRGB(Convert.ToInt32(ret.R), Convert.ToInt32(ret.G), Convert.ToInt32(ret.B));

                    GradientSlider();


                    // Blue fails the black test at B.
                    if ((ucColorR_Quicksand.getValue() == 255 && ucColorG_Quicksand.getValue() == 255 && ucColorB_Quicksand.getValue() == 255) || (ucColorR_Quicksand.getValue() == 0 && ucColorG_Quicksand.getValue() == 0 && ucColorB_Quicksand.getValue() == 0))
                    {
                        slider_Saturation_Quicksand.IsEnabled = false;
                        ucColorPicker_Quicksand.IsEnabled = false;
                        ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_Quicksand.IsEnabled = true;

                        // G against B rules out grey for blue.
                        if (ucColorR_Quicksand.getValue() == ucColorG_Quicksand.getValue() && ucColorG_Quicksand.getValue() == ucColorB_Quicksand.getValue())
                        {
                            ucColorPicker_Quicksand.IsEnabled = false;
                            ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            ucColorPicker_Quicksand.IsEnabled = true;
                            ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Visible;
                        }
                    }
                }
                // Flag cleared for the Quicksand blue preset.
                ucColorR_Quicksand.bDoNotTriggerTextChange = false;
            }

            //current R
            if (sender == BtnCurrentImglight_r)
            {
                // The Current red preset repeats the sequence with the Current boxes, picker and
                // sliders.
                ucColorR_Current.bDoNotTriggerTextChange = true;
                {

                    ucColorR_Current.setValue(255);
                    ucColorG_Current.setValue(0);
                    ucColorB_Current.setValue(0);
                    ucColorH_Current.setValue(0.0);
                    ucColorS_Current.setValue(1.0);
                    ucColorL_Current.setValue(0.5);
                    // slider_Saturation_Current and slider_Brighness_Current take 1.0 and 0.5.
                    slider_Saturation_Current.Value = 1.0;
                    slider_Brighness_Current.Value = 0.5;
                    // Converted on ucColorPicker_Current.
                    ColorElements ret = ucColorPicker_Current.HSLtoRGB(1.0, 0.5);
                    SetHSLParamsFromRGB(Convert.ToInt32(ret.R), Convert.ToInt32(ret.G), Convert.ToInt32(ret.B));

                    GradientSlider();


                    // Red fails both tests and keeps saturation editable.
                    if ((ucColorR_Current.getValue() == 255 && ucColorG_Current.getValue() == 255 && ucColorB_Current.getValue() == 255) || (ucColorR_Current.getValue() == 0 && ucColorG_Current.getValue() == 0 && ucColorB_Current.getValue() == 0))
                    {
                        slider_Saturation_Current.IsEnabled = false;
                        ucColorPicker_Current.IsEnabled = false;
                        ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_Current.IsEnabled = true;

                        // Red's first comparison fails, so the marker is shown.
                        if (ucColorR_Current.getValue() == ucColorG_Current.getValue() && ucColorG_Current.getValue() == ucColorB_Current.getValue())
                        {
                            ucColorPicker_Current.IsEnabled = false;
                            ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            ucColorPicker_Current.IsEnabled = true;
                            ucColorPicker_Current.CircleRGB.Visibility = Visibility.Visible;
                        }
                    }
                }
                // Flag cleared for the Current red preset.
                ucColorR_Current.bDoNotTriggerTextChange = false;
            }
            //current G
            if (sender == BtnCurrentImglight_g)
            {
                // Guard for the Current green preset.
                ucColorR_Current.bDoNotTriggerTextChange = true;
                {

                    ucColorR_Current.setValue(0);
                    ucColorG_Current.setValue(255);
                    ucColorB_Current.setValue(0);
                    // Hue 120 is the green point on the circle.
                    ucColorH_Current.setValue(120);
                    ucColorS_Current.setValue(1.0);
                    ucColorL_Current.setValue(0.5);
                    slider_Saturation_Current.Value = 1.0;
                    slider_Brighness_Current.Value = 0.5;
                    ColorElements ret = ucColorPicker_Current.HSLtoRGB(1.0, 0.5);
                    SetHSLParamsFromRGB(Convert.ToInt32(ret.R), Convert.ToInt32(ret.G), Convert.ToInt32(ret.B));

                    GradientSlider();


                    // Green fails at R in the white test and at G in the black test.
                    if ((ucColorR_Current.getValue() == 255 && ucColorG_Current.getValue() == 255 && ucColorB_Current.getValue() == 255) || (ucColorR_Current.getValue() == 0 && ucColorG_Current.getValue() == 0 && ucColorB_Current.getValue() == 0))
                    {
                        slider_Saturation_Current.IsEnabled = false;
                        ucColorPicker_Current.IsEnabled = false;
                        ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_Current.IsEnabled = true;

                        // Green is hued, so the Current picker is enabled.
                        if (ucColorR_Current.getValue() == ucColorG_Current.getValue() && ucColorG_Current.getValue() == ucColorB_Current.getValue())
                        {
                            ucColorPicker_Current.IsEnabled = false;
                            ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            ucColorPicker_Current.IsEnabled = true;
                            ucColorPicker_Current.CircleRGB.Visibility = Visibility.Visible;
                        }
                    }
                }
                // Flag cleared for the Current green preset.
                ucColorR_Current.bDoNotTriggerTextChange = false;
            }
            //current B
            if (sender == BtnCurrentImglight_b)
            {
                // Guard for the Current blue preset.
                ucColorR_Current.bDoNotTriggerTextChange = true;
                {

                    ucColorR_Current.setValue(0);
                    ucColorG_Current.setValue(0);
                    ucColorB_Current.setValue(255);
                    // Hue 240 is stored with the blue triple.
                    ucColorH_Current.setValue(240);
                    ucColorS_Current.setValue(1.0);
                    ucColorL_Current.setValue(0.5);
                    slider_Saturation_Current.Value = 1.0;
                    slider_Brighness_Current.Value = 0.5;
                    ColorElements ret = ucColorPicker_Current.HSLtoRGB(1.0, 0.5);
                    SetHSLParamsFromRGB(Convert.ToInt32(ret.R), Convert.ToInt32(ret.G), Convert.ToInt32(ret.B));

                    GradientSlider();


                    // Blue fails the black test on its third read.
                    if ((ucColorR_Current.getValue() == 255 && ucColorG_Current.getValue() == 255 && ucColorB_Current.getValue() == 255) || (ucColorR_Current.getValue() == 0 && ucColorG_Current.getValue() == 0 && ucColorB_Current.getValue() == 0))
                    {
                        slider_Saturation_Current.IsEnabled = false;
                        ucColorPicker_Current.IsEnabled = false;
                        ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_Current.IsEnabled = true;

                        // Equal R and G do not make blue grey; the G-to-B comparison fails.
                        if (ucColorR_Current.getValue() == ucColorG_Current.getValue() && ucColorG_Current.getValue() == ucColorB_Current.getValue())
                        {
                            ucColorPicker_Current.IsEnabled = false;
                            ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            ucColorPicker_Current.IsEnabled = true;
                            ucColorPicker_Current.CircleRGB.Visibility = Visibility.Visible;
                        }
                    }
                }
                // Flag cleared for the Current blue preset.
                ucColorR_Current.bDoNotTriggerTextChange = false;
            }

            //raindrop R
            if (sender == BtnRainDropImglight_r)
            {
                // The RainDrop red preset, the last group checked, repeats the sequence with the
                // RainDrop controls.
                ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                {

                    ucColorR_RainDrop.setValue(255);
                    ucColorG_RainDrop.setValue(0);
                    ucColorB_RainDrop.setValue(0);
                    ucColorH_RainDrop.setValue(0.0);
                    ucColorS_RainDrop.setValue(1.0); 
                    ucColorL_RainDrop.setValue(0.5);
                    // slider_Saturation_RainDrop and slider_Brighness_RainDrop mirror the S and L
                    // boxes.
                    slider_Saturation_RainDrop.Value = 1.0;
                    slider_Brighness_RainDrop.Value = 0.5;
                    // Converted on ucColorPicker_RainDrop.
                    ColorElements ret = ucColorPicker_RainDrop.HSLtoRGB(1.0, 0.5);
                    SetHSLParamsFromRGB(Convert.ToInt32(ret.R), Convert.ToInt32(ret.G), Convert.ToInt32(ret.B));

                    GradientSlider();


                    // Red is neither white nor black.
                    if ((ucColorR_RainDrop.getValue() == 255 && ucColorG_RainDrop.getValue() == 255 && ucColorB_RainDrop.getValue() == 255) || (ucColorR_RainDrop.getValue() == 0 && ucColorG_RainDrop.getValue() == 0 && ucColorB_RainDrop.getValue() == 0))
                    {
                        slider_Saturation_RainDrop.IsEnabled = false;
                        ucColorPicker_RainDrop.IsEnabled = false;
                        ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_RainDrop.IsEnabled = true;

                        // Unequal channels show the RainDrop marker.
                        if (ucColorR_RainDrop.getValue() == ucColorG_RainDrop.getValue() && ucColorG_RainDrop.getValue() == ucColorB_RainDrop.getValue())
                        {
                            ucColorPicker_RainDrop.IsEnabled = false;
                            ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            ucColorPicker_RainDrop.IsEnabled = true;
                            ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Visible;
                        }
                    }
                }
                // Flag cleared for the RainDrop red preset.
                ucColorR_RainDrop.bDoNotTriggerTextChange = false;
            }
            //raindrop G
            if (sender == BtnRainDropImglight_g)
            {
                // Guard for the RainDrop green preset.
                ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                {

                    ucColorR_RainDrop.setValue(0);
                    ucColorG_RainDrop.setValue(255);
                    ucColorB_RainDrop.setValue(0);
                    // Hue 120 matches green.
                    ucColorH_RainDrop.setValue(120);
                    ucColorS_RainDrop.setValue(1.0);
                    ucColorL_RainDrop.setValue(0.5);
                    slider_Saturation_RainDrop.Value = 1.0;
                    slider_Brighness_RainDrop.Value = 0.5;
                    ColorElements ret = ucColorPicker_RainDrop.HSLtoRGB(1.0, 0.5);
                    SetHSLParamsFromRGB(Convert.ToInt32(ret.R), Convert.ToInt32(ret.G), Convert.ToInt32(ret.B));

                    GradientSlider();


                    // Green fails both tests.
                    if ((ucColorR_RainDrop.getValue() == 255 && ucColorG_RainDrop.getValue() == 255 && ucColorB_RainDrop.getValue() == 255) || (ucColorR_RainDrop.getValue() == 0 && ucColorG_RainDrop.getValue() == 0 && ucColorB_RainDrop.getValue() == 0))
                    {
                        slider_Saturation_RainDrop.IsEnabled = false;
                        ucColorPicker_RainDrop.IsEnabled = false;
                        ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_RainDrop.IsEnabled = true;

                        // The channels differ, so the picker is enabled.
                        if (ucColorR_RainDrop.getValue() == ucColorG_RainDrop.getValue() && ucColorG_RainDrop.getValue() == ucColorB_RainDrop.getValue())
                        {
                            ucColorPicker_RainDrop.IsEnabled = false;
                            ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            ucColorPicker_RainDrop.IsEnabled = true;
                            ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Visible;
                        }
                    }
                }
                // Flag cleared for the RainDrop green preset.
                ucColorR_RainDrop.bDoNotTriggerTextChange = false;
            }
            //raindrop B
            if (sender == BtnRainDropImglight_b)
            {
                // Guard for the final preset block, RainDrop blue.
                ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                {

                    ucColorR_RainDrop.setValue(0);
                    ucColorG_RainDrop.setValue(0);
                    ucColorB_RainDrop.setValue(255);
                    // Hue 240 matches blue.
                    ucColorH_RainDrop.setValue(240);
                    ucColorS_RainDrop.setValue(1.0);
                    ucColorL_RainDrop.setValue(0.5);
                    slider_Saturation_RainDrop.Value = 1.0;
                    slider_Brighness_RainDrop.Value = 0.5;
                    ColorElements ret = ucColorPicker_RainDrop.HSLtoRGB(1.0, 0.5);
                    SetHSLParamsFromRGB(Convert.ToInt32(ret.R), Convert.ToInt32(ret.G), Convert.ToInt32(ret.B));

                    GradientSlider();


                    // Blue fails the black test only at B.
                    if ((ucColorR_RainDrop.getValue() == 255 && ucColorG_RainDrop.getValue() == 255 && ucColorB_RainDrop.getValue() == 255) || (ucColorR_RainDrop.getValue() == 0 && ucColorG_RainDrop.getValue() == 0 && ucColorB_RainDrop.getValue() == 0))
                    {
                        slider_Saturation_RainDrop.IsEnabled = false;
                        ucColorPicker_RainDrop.IsEnabled = false;
                        ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        slider_Saturation_RainDrop.IsEnabled = true;

                        // G (0) against B (255) separates blue from grey.
                        if (ucColorR_RainDrop.getValue() == ucColorG_RainDrop.getValue() && ucColorG_RainDrop.getValue() == ucColorB_RainDrop.getValue())
                        {
                            ucColorPicker_RainDrop.IsEnabled = false;
                            ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            ucColorPicker_RainDrop.IsEnabled = true;
                            ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Visible;
                        }
                    }
                }
                // The last flag reset. After this, the handler returns with m_bColorPicker still
                // true and every guard flag lowered.
                ucColorR_RainDrop.bDoNotTriggerTextChange = false;
            }
        }



    }

}
