/*
 * Handles the quick colour buttons of every effect in one click handler that tests the sender
 * against each button in turn. A matching branch writes the RGB fields first, then the H, S and L
 * fields and the two sliders. It then passes a colour from that effect's wheel through
 * SetHSLParamsFromRGB, calls GradientSlider, and last reads the RGB fields back to decide which
 * controls stay usable. The R field's bDoNotTriggerTextChange flag is held true across the whole
 * branch and cleared at its end. The state shared with the rest of the program is the Lighting
 * instance, set before any branch, and m_settings, which only the static branches write.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace ZALDENIX
{
    /// <summary>
    /// Customize_Effect.xaml 的交互逻辑
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// One handler serves all twenty-seven quick buttons, three for each of nine effects, and e
        /// is never read. The branches are separate if statements, not else-if, so every test runs
        /// on each click. Each test compares sender by reference against a different button, so at
        /// most one branch runs. A sender that matches no button leaves every control as it was,
        /// and only the Lighting flag changes.
        /// </summary>
        void rgbButton_Click(object sender, RoutedEventArgs e)
        {
            // Set first and unconditionally, so it is already true while any branch below runs its
            // setValue, slider and wheel updates. Nothing in this handler sets it back to false.
            Lighting.getInstance().m_bColorPicker = true;

            // Static effect, red button. The three static branches are the only ones that also
            // write the colour into m_settings. The branches for the other eight effects change
            // on-screen controls only.
            if (sender == BtnStaticImglight_r)
            {
                // Raised before the first setValue and lowered only after the enable checks at the
                // end of the branch, so every update in between runs with it true. Only the R
                // field's flag is changed here; the flag is not touched on the G, B, H, S or L
                // fields.
                this.ucColorR_Static.bDoNotTriggerTextChange = true;
                // The fields get 255, 0, 0, and then iColor[0], [1] and [2] of the entry at
                // lvEffect.SelectedIndex get the same three numbers. So iColor keeps red, green
                // and blue at indexes 0, 1 and 2. Those writes need SelectedIndex to be a valid
                // index into m_settings, and iColor to hold at least three entries, when the
                // button is clicked.
                this.ucColorR_Static.setValue(255);
                this.ucColorG_Static.setValue(0);
                this.ucColorB_Static.setValue(0);
                (m_settings[lvEffect.SelectedIndex].iColor)[0] = 255;
                (m_settings[lvEffect.SelectedIndex].iColor)[1] = 0;
                (m_settings[lvEffect.SelectedIndex].iColor)[2] = 0;

                // Hue 0 with saturation 1 and lightness 0.5 is pure red in the standard HSL model,
                // so the H, S and L fields agree with the 255, 0, 0 just written. S and L use the
                // 0 to 1 scale here, and hue uses degrees.
                this.ucColorH_Static.setValue(0);
                this.ucColorS_Static.setValue(1);
                this.ucColorL_Static.setValue(0.5);
                // A WPF Slider raises ValueChanged when Value actually changes. Any handler
                // attached to slider_S or slider_B therefore runs inside this branch, while the R
                // field's flag is still true. Both sliders get the same numbers as the S and L
                // fields, 1 and 0.5.
                this.slider_S.Value = 1;    //饱和度
                this.slider_B.Value = 0.5;  //亮度
                // Saturation 1 and lightness 0.5 are passed, the same values the sliders now show.
                // No hue argument is passed to HSLtoRGB.
                ColorElements colorElements = this.ucColorPicker_Static.HSLtoRGB(1, 0.5);
                // Each of the R, G and B members of the result is turned into an int by
                // Convert.ToInt32 before the call. Neither SetHSLParamsFromRGB nor GradientSlider
                // takes an argument naming the effect, and every branch makes the same two calls.
                // Which controls they change is therefore decided inside them rather than here.
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));

                // Called after every field and slider of the branch has its new value, and before
                // the enable checks. Those checks read the RGB fields back with getValue rather
                // than using the constants written above.
                GradientSlider();
                // White (all 255) and black (all 0) are tested first. If the fields still read
                // 255, 0, 0 here, both tests fail and control goes to the else part.
                if ((ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255)
                || (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
                {
                    // At lightness 0 or 1 the HSL model gives black or white whatever the hue and
                    // saturation. So for these two colours the saturation slider and the wheel are
                    // both disabled.
                    this.slider_S.IsEnabled = false;
                    this.ucColorPicker_Static.IsEnabled = false;
                    // Visibility.Hidden stops the marker being drawn but keeps its layout space,
                    // unlike Collapsed. The wheel's layout therefore does not shift when the
                    // marker is shown again.
                    this.ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    // Every colour other than pure white or pure black re-enables the saturation
                    // slider, greys included. A slider disabled by an earlier white or black value
                    // is turned back on here.
                    this.slider_S.IsEnabled = true;
                    // Three equal channels form a grey with no hue, so the wheel has nothing to
                    // point at. For example, 128, 128, 128 would reach the inner if and disable
                    // the wheel, while 255, 0, 0 has R different from G and goes to the else part.
                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        this.ucColorPicker_Static.IsEnabled = false;
                        this.ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        // Reached only when at least two channels differ and the colour is neither
                        // white nor black. That is the case for red, green and blue if the fields
                        // keep the values set above. The marker is made visible again in that
                        // case.
                        this.ucColorPicker_Static.IsEnabled = true;
                        this.ucColorPicker_Static.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                // Cleared as the last step, after the enable checks. If any call earlier in the
                // branch throws, this line does not run and the flag stays true.
                this.ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            // Static effect, green button: the same steps as the red branch, with the fields and
            // iColor set to 0, 255, 0 and hue 120.
            if (sender == BtnStaticImglight_g)
            {
                this.ucColorR_Static.bDoNotTriggerTextChange = true;
                // The R field's flag is raised just before this first write. The iColor writes
                // that follow use the same lvEffect.SelectedIndex, so a green click overwrites the
                // same m_settings entry a red click would.
                this.ucColorR_Static.setValue(0);
                this.ucColorG_Static.setValue(255);
                this.ucColorB_Static.setValue(0);
                (m_settings[lvEffect.SelectedIndex].iColor)[0] = 0;
                (m_settings[lvEffect.SelectedIndex].iColor)[1] = 255;
                (m_settings[lvEffect.SelectedIndex].iColor)[2] = 0;

                // Hue 120 degrees with S 1 and L 0.5 is pure green, matching the 0, 255, 0 written
                // to the RGB fields and to iColor.
                this.ucColorH_Static.setValue(120);
                this.ucColorS_Static.setValue(1);
                this.ucColorL_Static.setValue(0.5);
                this.slider_S.Value = 1;    //饱和度
                this.slider_B.Value = 0.5;  //亮度
                // Same saturation and lightness arguments as in the red branch. The green hue is
                // not passed here, so this call is identical in all three static branches.
                ColorElements colorElements = this.ucColorPicker_Static.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));

                GradientSlider();
                // Traced with 0, 255, 0: the channels are neither all 255 nor all 0, so the else
                // part runs. G differs from R, so the grey test fails and the wheel is enabled
                // with its marker shown.
                if ((this.ucColorR_Static.getValue() == 255 && this.ucColorG_Static.getValue() == 255 && this.ucColorB_Static.getValue() == 255)
                 || (this.ucColorR_Static.getValue() == 0 && this.ucColorG_Static.getValue() == 0 && this.ucColorB_Static.getValue() == 0))
                {
                    this.slider_S.IsEnabled = false;
                    this.ucColorPicker_Static.IsEnabled = false;
                    this.ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_S.IsEnabled = true;
                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        this.ucColorPicker_Static.IsEnabled = false;
                        this.ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Static.IsEnabled = true;
                        this.ucColorPicker_Static.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                // Cleared after the checks, leaving the R field's flag false as the other static
                // branches do.
                this.ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            // Static effect, blue button: the fields and the selected iColor entry become 0, 0,
            // 255, written in the order R, G, B.
            if (sender == BtnStaticImglight_b)
            {
                this.ucColorR_Static.bDoNotTriggerTextChange = true;
                this.ucColorR_Static.setValue(0);
                this.ucColorG_Static.setValue(0);
                this.ucColorB_Static.setValue(255);
                (m_settings[lvEffect.SelectedIndex].iColor)[0] = 0;
                (m_settings[lvEffect.SelectedIndex].iColor)[1] = 0;
                (m_settings[lvEffect.SelectedIndex].iColor)[2] = 255;

                // Hue 240 degrees with S 1 and L 0.5 is pure blue. Across the three colour buttons
                // the hue steps by 120, while S and L stay at 1 and 0.5.
                this.ucColorH_Static.setValue(240);
                this.ucColorS_Static.setValue(1);
                this.ucColorL_Static.setValue(0.5);
                this.slider_S.Value = 1;    //饱和度
                this.slider_B.Value = 0.5;  //亮度
                ColorElements colorElements = this.ucColorPicker_Static.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));

                GradientSlider();
                // With 0, 0, 255, B is not 0, so the black test fails. R and G are not 255, so the
                // white test fails too, and the else part runs.
                if ((this.ucColorR_Static.getValue() == 255 && this.ucColorG_Static.getValue() == 255 && this.ucColorB_Static.getValue() == 255)
                 || (this.ucColorR_Static.getValue() == 0 && this.ucColorG_Static.getValue() == 0 && this.ucColorB_Static.getValue() == 0))
                {
                    this.slider_S.IsEnabled = false;
                    this.ucColorPicker_Static.IsEnabled = false;
                    this.ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_S.IsEnabled = true;
                    // R and G are both 0 here, but G differs from B, so the three-way equality
                    // fails and the wheel stays enabled. Two matching channels out of three is not
                    // grey.
                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        this.ucColorPicker_Static.IsEnabled = false;
                        this.ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Static.IsEnabled = true;
                        this.ucColorPicker_Static.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                // Last static branch. The effects that follow reuse the same steps on their own
                // controls, minus the iColor writes.
                this.ucColorR_Static.bDoNotTriggerTextChange = false;
            }
            /*********************** Breathing Effect ************************/
            if (sender == BtnBreathingImglight_r)
            {
                // Breathing effect, red button. From here on no branch writes m_settings. Clicking
                // one of these buttons changes only the breathing fields, sliders and wheel, plus
                // whatever the two shared calls do.
                this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                this.ucColorR_Breathing.setValue(255);
                this.ucColorG_Breathing.setValue(0);
                this.ucColorB_Breathing.setValue(0);

                // H, S and L for red are 0, 1 and 0.5, the same as in the static red branch, since
                // the colour is the same.
                this.ucColorH_Breathing.setValue(0);
                this.ucColorS_Breathing.setValue(1);
                this.ucColorL_Breathing.setValue(0.5);
                // The breathing effect has its own pair of sliders, slider_Saturation_Breathing
                // and slider_Brighness_Breathing, rather than slider_S and slider_B. They receive
                // the same 1 and 0.5.
                this.slider_Saturation_Breathing.Value = 1;    //饱和度
                this.slider_Brighness_Breathing.Value = 0.5;  //亮度
                // HSLtoRGB is called on the breathing wheel, but its result feeds the same
                // SetHSLParamsFromRGB used by every other effect.
                ColorElements colorElements = this.ucColorPicker_Breathing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));
                GradientSlider();
                // The white, black and grey tests read the breathing RGB fields, so this branch's
                // enable logic never touches the static controls.
                if ((this.ucColorR_Breathing.getValue() == 255 && this.ucColorG_Breathing.getValue() == 255 && this.ucColorB_Breathing.getValue() == 255)
                 || (this.ucColorR_Breathing.getValue() == 0 && this.ucColorG_Breathing.getValue() == 0 && this.ucColorB_Breathing.getValue() == 0))
                {
                    this.slider_Saturation_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_Breathing.IsEnabled = true;
                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        this.ucColorPicker_Breathing.IsEnabled = false;
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Breathing.IsEnabled = true;
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                // Only ucColorR_Breathing's flag is toggled, and it goes back to false once the
                // enable checks are done.
                this.ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
            if (sender == BtnBreathingImglight_g)
            {
                // Breathing effect, green button: the R flag is raised, then the fields get 0,
                // 255, 0.
                this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                this.ucColorR_Breathing.setValue(0);
                this.ucColorG_Breathing.setValue(255);
                this.ucColorB_Breathing.setValue(0);

                // Hue 120 for green. S and L stay at 1 and 0.5, as for every quick colour.
                this.ucColorH_Breathing.setValue(120);
                this.ucColorS_Breathing.setValue(1);
                this.ucColorL_Breathing.setValue(0.5);
                this.slider_Saturation_Breathing.Value = 1;    //饱和度
                this.slider_Brighness_Breathing.Value = 0.5;  //亮度
                ColorElements colorElements = this.ucColorPicker_Breathing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));
                GradientSlider();
                // For 0, 255, 0 the fields are neither all 255 nor all 0. The saturation slider is
                // enabled, and the grey test decides the wheel.
                if ((this.ucColorR_Breathing.getValue() == 255 && this.ucColorG_Breathing.getValue() == 255 && this.ucColorB_Breathing.getValue() == 255)
                 || (this.ucColorR_Breathing.getValue() == 0 && this.ucColorG_Breathing.getValue() == 0 && this.ucColorB_Breathing.getValue() == 0))
                {
                    this.slider_Saturation_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_Breathing.IsEnabled = true;
                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        this.ucColorPicker_Breathing.IsEnabled = false;
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Breathing.IsEnabled = true;
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                this.ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
            if (sender == BtnBreathingImglight_b)
            {
                // Breathing effect, blue button: channels 0, 0, 255, written with the R field's
                // flag raised.
                this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                this.ucColorR_Breathing.setValue(0);
                this.ucColorG_Breathing.setValue(0);
                this.ucColorB_Breathing.setValue(255);

                // Hue 240 for blue. Together with the 0 and 120 of the other two buttons, these
                // are the three hues that HSL gives pure red, green and blue.
                this.ucColorH_Breathing.setValue(240);
                this.ucColorS_Breathing.setValue(1);
                this.ucColorL_Breathing.setValue(0.5);
                this.slider_Saturation_Breathing.Value = 1;    //饱和度
                this.slider_Brighness_Breathing.Value = 0.5;  //亮度
                ColorElements colorElements = this.ucColorPicker_Breathing.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));
                GradientSlider();
                if ((this.ucColorR_Breathing.getValue() == 255 && this.ucColorG_Breathing.getValue() == 255 && this.ucColorB_Breathing.getValue() == 255)
                 || (this.ucColorR_Breathing.getValue() == 0 && this.ucColorG_Breathing.getValue() == 0 && this.ucColorB_Breathing.getValue() == 0))
                {
                    this.slider_Saturation_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_Breathing.IsEnabled = true;
                    // R and G are 0 and B is 255, so the channels are not all equal and the
                    // breathing wheel stays enabled and visible.
                    if (ucColorR_Breathing.getValue() == ucColorG_Breathing.getValue() && ucColorG_Breathing.getValue() == ucColorB_Breathing.getValue())
                    {
                        this.ucColorPicker_Breathing.IsEnabled = false;
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Breathing.IsEnabled = true;
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                this.ucColorR_Breathing.bDoNotTriggerTextChange = false;
            }
            /*********************** Reactive Effect ************************/
            if (sender == BtnReactiveImglight_r)
            {
                // Reactive effect, red button. Apart from the control names, it repeats the
                // breathing red branch step for step, including having no m_settings write.
                this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                this.ucColorR_Reactive.setValue(255);
                this.ucColorG_Reactive.setValue(0);
                this.ucColorB_Reactive.setValue(0);

                this.ucColorH_Reactive.setValue(0);
                this.ucColorS_Reactive.setValue(1);
                this.ucColorL_Reactive.setValue(0.5);
                // If either slider did not already hold these values, WPF raises its ValueChanged
                // event right here, before HSLtoRGB below runs.
                this.slider_Saturation_Reactive.Value = 1;    //饱和度
                this.slider_Brighness_Reactive.Value = 0.5;  //亮度
                ColorElements colorElements = this.ucColorPicker_Reactive.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));
                GradientSlider();
                // Traced with 255, 0, 0: R is 255 but G and B are not, so the white test fails. R
                // is not 0, so the black test fails as well.
                if ((this.ucColorR_Reactive.getValue() == 255 && this.ucColorG_Reactive.getValue() == 255 && this.ucColorB_Reactive.getValue() == 255)
                 || (this.ucColorR_Reactive.getValue() == 0 && this.ucColorG_Reactive.getValue() == 0 && this.ucColorB_Reactive.getValue() == 0))
                {
                    this.slider_Saturation_Reactive.IsEnabled = false;
                    this.ucColorPicker_Reactive.IsEnabled = false;
                    this.ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_Reactive.IsEnabled = true;
                    if (ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue() && ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
                    {
                        this.ucColorPicker_Reactive.IsEnabled = false;
                        this.ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Reactive.IsEnabled = true;
                        this.ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                // Ends the reactive red branch with the R field's flag back to false.
                this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
            }
            if (sender == BtnReactiveImglight_g)
            {
                // Reactive effect, green button: the fields get 0, 255, 0 with the R field's flag
                // raised.
                this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                this.ucColorR_Reactive.setValue(0);
                this.ucColorG_Reactive.setValue(255);
                this.ucColorB_Reactive.setValue(0);

                this.ucColorH_Reactive.setValue(120);
                this.ucColorS_Reactive.setValue(1);
                this.ucColorL_Reactive.setValue(0.5);
                this.slider_Saturation_Reactive.Value = 1;    //饱和度
                this.slider_Brighness_Reactive.Value = 0.5;  //亮度
                ColorElements colorElements = this.ucColorPicker_Reactive.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));
                GradientSlider();
                // With 0, 255, 0 read back, the saturation slider is enabled. Since R differs from
                // G, the reactive wheel and its marker are enabled too.
                if ((this.ucColorR_Reactive.getValue() == 255 && this.ucColorG_Reactive.getValue() == 255 && this.ucColorB_Reactive.getValue() == 255)
                 || (this.ucColorR_Reactive.getValue() == 0 && this.ucColorG_Reactive.getValue() == 0 && this.ucColorB_Reactive.getValue() == 0))
                {
                    this.slider_Saturation_Reactive.IsEnabled = false;
                    this.ucColorPicker_Reactive.IsEnabled = false;
                    this.ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_Reactive.IsEnabled = true;
                    if (ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue() && ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
                    {
                        this.ucColorPicker_Reactive.IsEnabled = false;
                        this.ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Reactive.IsEnabled = true;
                        this.ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
            }
            if (sender == BtnReactiveImglight_b)
            {
                // Reactive effect, blue button: the fields get 0, 0, 255.
                this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                this.ucColorR_Reactive.setValue(0);
                this.ucColorG_Reactive.setValue(0);
                this.ucColorB_Reactive.setValue(255);

                // Hue 240 matches 0, 0, 255. As in every branch, the H, S and L fields are set
                // before the sliders.
                this.ucColorH_Reactive.setValue(240);
                this.ucColorS_Reactive.setValue(1);
                this.ucColorL_Reactive.setValue(0.5);
                this.slider_Saturation_Reactive.Value = 1;    //饱和度
                this.slider_Brighness_Reactive.Value = 0.5;  //亮度
                ColorElements colorElements = this.ucColorPicker_Reactive.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));
                GradientSlider();
                if ((this.ucColorR_Reactive.getValue() == 255 && this.ucColorG_Reactive.getValue() == 255 && this.ucColorB_Reactive.getValue() == 255)
                 || (this.ucColorR_Reactive.getValue() == 0 && this.ucColorG_Reactive.getValue() == 0 && this.ucColorB_Reactive.getValue() == 0))
                {
                    this.slider_Saturation_Reactive.IsEnabled = false;
                    this.ucColorPicker_Reactive.IsEnabled = false;
                    this.ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_Reactive.IsEnabled = true;
                    // Only three equal channels count as grey. 0, 0, 255 differs in B and keeps
                    // the reactive wheel usable.
                    if (ucColorR_Reactive.getValue() == ucColorG_Reactive.getValue() && ucColorG_Reactive.getValue() == ucColorB_Reactive.getValue())
                    {
                        this.ucColorPicker_Reactive.IsEnabled = false;
                        this.ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Reactive.IsEnabled = true;
                        this.ucColorPicker_Reactive.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
            }
            /*********************** Wave Effect ************************/
            if (sender == BtnWaveImglight_r)
            {
                // Wave effect, red button. The same sequence runs on the wave controls: RGB
                // fields, HSL fields, sliders, wheel conversion, GradientSlider, enable checks,
                // flag reset.
                this.ucColorR_Wave.bDoNotTriggerTextChange = true;
                this.ucColorR_Wave.setValue(255);
                this.ucColorG_Wave.setValue(0);
                this.ucColorB_Wave.setValue(0);

                this.ucColorH_Wave.setValue(0);
                this.ucColorS_Wave.setValue(1);
                this.ucColorL_Wave.setValue(0.5);
                // slider_Saturation_Wave and slider_Brighness_Wave get 1 and 0.5, the same values
                // sent to ucColorS_Wave and ucColorL_Wave just above, so the fields and sliders
                // agree.
                this.slider_Saturation_Wave.Value = 1;    //饱和度
                this.slider_Brighness_Wave.Value = 0.5;  //亮度
                ColorElements colorElements = this.ucColorPicker_Wave.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));
                GradientSlider();
                // These checks use getValue on the wave fields. If SetHSLParamsFromRGB or
                // GradientSlider changed those fields, the checks follow the changed values rather
                // than 255, 0, 0.
                if ((this.ucColorR_Wave.getValue() == 255 && this.ucColorG_Wave.getValue() == 255 && this.ucColorB_Wave.getValue() == 255)
                 || (this.ucColorR_Wave.getValue() == 0 && this.ucColorG_Wave.getValue() == 0 && this.ucColorB_Wave.getValue() == 0))
                {
                    this.slider_Saturation_Wave.IsEnabled = false;
                    this.ucColorPicker_Wave.IsEnabled = false;
                    this.ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        this.ucColorPicker_Wave.IsEnabled = false;
                        this.ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Wave.IsEnabled = true;
                        this.ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                // The wave red branch ends here, and the flag is cleared only on ucColorR_Wave.
                this.ucColorR_Wave.bDoNotTriggerTextChange = false;
            }
            if (sender == BtnWaveImglight_g)
            {
                // Wave effect, green button: the R field's flag is raised before any field
                // changes.
                this.ucColorR_Wave.bDoNotTriggerTextChange = true;
                this.ucColorR_Wave.setValue(0);
                this.ucColorG_Wave.setValue(255);
                this.ucColorB_Wave.setValue(0);

                this.ucColorH_Wave.setValue(120);
                this.ucColorS_Wave.setValue(1);
                this.ucColorL_Wave.setValue(0.5);
                this.slider_Saturation_Wave.Value = 1;    //饱和度
                this.slider_Brighness_Wave.Value = 0.5;  //亮度
                ColorElements colorElements = this.ucColorPicker_Wave.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));
                GradientSlider();
                // 0, 255, 0 is neither white nor black, so slider_Saturation_Wave is enabled
                // before the grey test runs.
                if ((this.ucColorR_Wave.getValue() == 255 && this.ucColorG_Wave.getValue() == 255 && this.ucColorB_Wave.getValue() == 255)
                 || (this.ucColorR_Wave.getValue() == 0 && this.ucColorG_Wave.getValue() == 0 && this.ucColorB_Wave.getValue() == 0))
                {
                    this.slider_Saturation_Wave.IsEnabled = false;
                    this.ucColorPicker_Wave.IsEnabled = false;
                    this.ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        this.ucColorPicker_Wave.IsEnabled = false;
                        this.ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Wave.IsEnabled = true;
                        this.ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                this.ucColorR_Wave.bDoNotTriggerTextChange = false;
            }
            if (sender == BtnWaveImglight_b)
            {
                // Wave effect, blue button: the fields get 0, 0, 255.
                this.ucColorR_Wave.bDoNotTriggerTextChange = true;
                this.ucColorR_Wave.setValue(0);
                this.ucColorG_Wave.setValue(0);
                this.ucColorB_Wave.setValue(255);

                // Hue 240, saturation 1 and lightness 0.5 describe the same blue as 0, 0, 255.
                this.ucColorH_Wave.setValue(240);
                this.ucColorS_Wave.setValue(1);
                this.ucColorL_Wave.setValue(0.5);
                this.slider_Saturation_Wave.Value = 1;    //饱和度
                this.slider_Brighness_Wave.Value = 0.5;  //亮度
                ColorElements colorElements = this.ucColorPicker_Wave.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));
                GradientSlider();
                // If the wave fields read 0, 0, 255, the else part runs. With the channels
                // unequal, the wave wheel is enabled and its marker shown.
                if ((this.ucColorR_Wave.getValue() == 255 && this.ucColorG_Wave.getValue() == 255 && this.ucColorB_Wave.getValue() == 255)
                 || (this.ucColorR_Wave.getValue() == 0 && this.ucColorG_Wave.getValue() == 0 && this.ucColorB_Wave.getValue() == 0))
                {
                    this.slider_Saturation_Wave.IsEnabled = false;
                    this.ucColorPicker_Wave.IsEnabled = false;
                    this.ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        this.ucColorPicker_Wave.IsEnabled = false;
                        this.ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Wave.IsEnabled = true;
                        this.ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                this.ucColorR_Wave.bDoNotTriggerTextChange = false;
            }
            /*********************** Ripple Effect ************************/
            if (sender == BtnRippleImglight_r)
            {
                // Ripple effect, red button: the R field's flag is raised, then the ripple fields
                // get 255, 0, 0.
                this.ucColorR_Ripple.bDoNotTriggerTextChange = true;
                this.ucColorR_Ripple.setValue(255);
                this.ucColorG_Ripple.setValue(0);
                this.ucColorB_Ripple.setValue(0);

                this.ucColorH_Ripple.setValue(0);
                this.ucColorS_Ripple.setValue(1);
                this.ucColorL_Ripple.setValue(0.5);
                // The ripple sliders are reset to full saturation and mid lightness whatever they
                // held before, so values chosen earlier on these sliders are replaced.
                this.slider_Saturation_Ripple.Value = 1;    //饱和度
                this.slider_Brighness_Ripple.Value = 0.5;  //亮度
                // Called on the ripple wheel with the same two arguments every branch uses. Each
                // branch declares its own colorElements inside its braces, so the name never
                // clashes.
                ColorElements colorElements = this.ucColorPicker_Ripple.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));
                GradientSlider();
                // For a grey such as 128, 128, 128 this test fails, the saturation slider is
                // enabled, and the inner grey test then disables the wheel.
                if ((this.ucColorR_Ripple.getValue() == 255 && this.ucColorG_Ripple.getValue() == 255 && this.ucColorB_Ripple.getValue() == 255)
                 || (this.ucColorR_Ripple.getValue() == 0 && this.ucColorG_Ripple.getValue() == 0 && this.ucColorB_Ripple.getValue() == 0))
                {
                    this.slider_Saturation_Ripple.IsEnabled = false;
                    this.ucColorPicker_Ripple.IsEnabled = false;
                    this.ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_Ripple.IsEnabled = true;
                    if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())
                    {
                        this.ucColorPicker_Ripple.IsEnabled = false;
                        this.ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Ripple.IsEnabled = true;
                        this.ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                this.ucColorR_Ripple.bDoNotTriggerTextChange = false;
            }
            if (sender == BtnRippleImglight_g)
            {
                // Ripple effect, green button: the fields get 0, 255, 0, and hue 120 follows.
                this.ucColorR_Ripple.bDoNotTriggerTextChange = true;
                this.ucColorR_Ripple.setValue(0);
                this.ucColorG_Ripple.setValue(255);
                this.ucColorB_Ripple.setValue(0);

                this.ucColorH_Ripple.setValue(120);
                this.ucColorS_Ripple.setValue(1);
                this.ucColorL_Ripple.setValue(0.5);
                this.slider_Saturation_Ripple.Value = 1;    //饱和度
                this.slider_Brighness_Ripple.Value = 0.5;  //亮度
                ColorElements colorElements = this.ucColorPicker_Ripple.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));
                GradientSlider();
                // With 0, 255, 0 the slider and wheel both end up enabled, and the marker's
                // Visibility is set to Visible.
                if ((this.ucColorR_Ripple.getValue() == 255 && this.ucColorG_Ripple.getValue() == 255 && this.ucColorB_Ripple.getValue() == 255)
                 || (this.ucColorR_Ripple.getValue() == 0 && this.ucColorG_Ripple.getValue() == 0 && this.ucColorB_Ripple.getValue() == 0))
                {
                    this.slider_Saturation_Ripple.IsEnabled = false;
                    this.ucColorPicker_Ripple.IsEnabled = false;
                    this.ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_Ripple.IsEnabled = true;
                    if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())
                    {
                        this.ucColorPicker_Ripple.IsEnabled = false;
                        this.ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Ripple.IsEnabled = true;
                        this.ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                this.ucColorR_Ripple.bDoNotTriggerTextChange = false;
            }
            if (sender == BtnRippleImglight_b)
            {
                // Ripple effect, blue button: 0, 0, 255 with hue 240.
                this.ucColorR_Ripple.bDoNotTriggerTextChange = true;
                this.ucColorR_Ripple.setValue(0);
                this.ucColorG_Ripple.setValue(0);
                this.ucColorB_Ripple.setValue(255);

                this.ucColorH_Ripple.setValue(240);
                this.ucColorS_Ripple.setValue(1);
                this.ucColorL_Ripple.setValue(0.5);
                this.slider_Saturation_Ripple.Value = 1;    //饱和度
                this.slider_Brighness_Ripple.Value = 0.5;  //亮度
                ColorElements colorElements = this.ucColorPicker_Ripple.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));
                GradientSlider();
                if ((this.ucColorR_Ripple.getValue() == 255 && this.ucColorG_Ripple.getValue() == 255 && this.ucColorB_Ripple.getValue() == 255)
                 || (this.ucColorR_Ripple.getValue() == 0 && this.ucColorG_Ripple.getValue() == 0 && this.ucColorB_Ripple.getValue() == 0))
                {
                    this.slider_Saturation_Ripple.IsEnabled = false;
                    this.ucColorPicker_Ripple.IsEnabled = false;
                    // The marker is hidden together with disabling the wheel, so the wheel shows
                    // no hue point for a colour that has no hue.
                    this.ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_Ripple.IsEnabled = true;
                    if (ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue())
                    {
                        this.ucColorPicker_Ripple.IsEnabled = false;
                        this.ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Ripple.IsEnabled = true;
                        this.ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                this.ucColorR_Ripple.bDoNotTriggerTextChange = false;
            }
            /*********************** Star Night Effect ************************/
            if (sender == BtnStarryNightImglight_r)
            {
                // StarryNight effect, red button, following the same steps on the StarryNight
                // controls.
                this.ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                this.ucColorR_StarryNight.setValue(255);
                this.ucColorG_StarryNight.setValue(0);
                this.ucColorB_StarryNight.setValue(0);

                this.ucColorH_StarryNight.setValue(0);
                this.ucColorS_StarryNight.setValue(1);
                this.ucColorL_StarryNight.setValue(0.5);
                // Written after the H, S and L fields, so the sliders and the fields hold the same
                // 1 and 0.5 when GradientSlider runs.
                this.slider_Saturation_StarryNight.Value = 1;    //饱和度
                this.slider_Brighness_StarryNight.Value = 0.5;  //亮度
                ColorElements colorElements = this.ucColorPicker_StarryNight.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));
                GradientSlider();
                // Worked case: 255, 0, 0 is not all 255 and not all 0, so
                // slider_Saturation_StarryNight is enabled. R differs from G, so the wheel is
                // enabled as well.
                if ((this.ucColorR_StarryNight.getValue() == 255 && this.ucColorG_StarryNight.getValue() == 255 && this.ucColorB_StarryNight.getValue() == 255)
                 || (this.ucColorR_StarryNight.getValue() == 0 && this.ucColorG_StarryNight.getValue() == 0 && this.ucColorB_StarryNight.getValue() == 0))
                {
                    this.slider_Saturation_StarryNight.IsEnabled = false;
                    this.ucColorPicker_StarryNight.IsEnabled = false;
                    this.ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_StarryNight.IsEnabled = true;
                    if (ucColorR_StarryNight.getValue() == ucColorG_StarryNight.getValue() && ucColorG_StarryNight.getValue() == ucColorB_StarryNight.getValue())
                    {
                        this.ucColorPicker_StarryNight.IsEnabled = false;
                        this.ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_StarryNight.IsEnabled = true;
                        this.ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                this.ucColorR_StarryNight.bDoNotTriggerTextChange = false;
            }
            if (sender == BtnStarryNightImglight_g)
            {
                // StarryNight effect, green button: the fields get 0, 255, 0.
                this.ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                this.ucColorR_StarryNight.setValue(0);
                this.ucColorG_StarryNight.setValue(255);
                this.ucColorB_StarryNight.setValue(0);

                // Hue 120 for green. The wheel conversion below still gets only saturation and
                // lightness.
                this.ucColorH_StarryNight.setValue(120);
                this.ucColorS_StarryNight.setValue(1);
                this.ucColorL_StarryNight.setValue(0.5);
                this.slider_Saturation_StarryNight.Value = 1;    //饱和度
                this.slider_Brighness_StarryNight.Value = 0.5;  //亮度
                ColorElements colorElements = this.ucColorPicker_StarryNight.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));
                GradientSlider();
                if ((this.ucColorR_StarryNight.getValue() == 255 && this.ucColorG_StarryNight.getValue() == 255 && this.ucColorB_StarryNight.getValue() == 255)
                 || (this.ucColorR_StarryNight.getValue() == 0 && this.ucColorG_StarryNight.getValue() == 0 && this.ucColorB_StarryNight.getValue() == 0))
                {
                    this.slider_Saturation_StarryNight.IsEnabled = false;
                    this.ucColorPicker_StarryNight.IsEnabled = false;
                    this.ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_StarryNight.IsEnabled = true;
                    if (ucColorR_StarryNight.getValue() == ucColorG_StarryNight.getValue() && ucColorG_StarryNight.getValue() == ucColorB_StarryNight.getValue())
                    {
                        this.ucColorPicker_StarryNight.IsEnabled = false;
                        this.ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_StarryNight.IsEnabled = true;
                        this.ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                this.ucColorR_StarryNight.bDoNotTriggerTextChange = false;
            }
            if (sender == BtnStarryNightImglight_b)
            {
                // StarryNight effect, blue button: the fields get 0, 0, 255.
                this.ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                this.ucColorR_StarryNight.setValue(0);
                this.ucColorG_StarryNight.setValue(0);
                this.ucColorB_StarryNight.setValue(255);

                this.ucColorH_StarryNight.setValue(240);
                this.ucColorS_StarryNight.setValue(1);
                this.ucColorL_StarryNight.setValue(0.5);
                this.slider_Saturation_StarryNight.Value = 1;    //饱和度
                this.slider_Brighness_StarryNight.Value = 0.5;  //亮度
                ColorElements colorElements = this.ucColorPicker_StarryNight.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));
                GradientSlider();
                // Black needs all three channels at 0. With B at 255 the test fails, and the else
                // part decides the StarryNight wheel.
                if ((this.ucColorR_StarryNight.getValue() == 255 && this.ucColorG_StarryNight.getValue() == 255 && this.ucColorB_StarryNight.getValue() == 255)
                 || (this.ucColorR_StarryNight.getValue() == 0 && this.ucColorG_StarryNight.getValue() == 0 && this.ucColorB_StarryNight.getValue() == 0))
                {
                    this.slider_Saturation_StarryNight.IsEnabled = false;
                    this.ucColorPicker_StarryNight.IsEnabled = false;
                    this.ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_StarryNight.IsEnabled = true;
                    if (ucColorR_StarryNight.getValue() == ucColorG_StarryNight.getValue() && ucColorG_StarryNight.getValue() == ucColorB_StarryNight.getValue())
                    {
                        this.ucColorPicker_StarryNight.IsEnabled = false;
                        this.ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_StarryNight.IsEnabled = true;
                        this.ucColorPicker_StarryNight.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                this.ucColorR_StarryNight.bDoNotTriggerTextChange = false;
            }
            /*********************** Quicksand Effect ************************/
            if (sender == BtnQuicksandImglight_r)
            {
                // Quicksand effect, red button: the R field's flag goes up before the fields get
                // 255, 0, 0.
                this.ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                this.ucColorR_Quicksand.setValue(255);
                this.ucColorG_Quicksand.setValue(0);
                this.ucColorB_Quicksand.setValue(0);

                this.ucColorH_Quicksand.setValue(0);
                this.ucColorS_Quicksand.setValue(1);
                this.ucColorL_Quicksand.setValue(0.5);
                this.slider_Saturation_Quicksand.Value = 1;    //饱和度
                this.slider_Brighness_Quicksand.Value = 0.5;  //亮度
                // The Quicksand wheel supplies the colour for SetHSLParamsFromRGB, and it is given
                // only saturation 1 and lightness 0.5.
                ColorElements colorElements = this.ucColorPicker_Quicksand.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));
                GradientSlider();
                if ((this.ucColorR_Quicksand.getValue() == 255 && this.ucColorG_Quicksand.getValue() == 255 && this.ucColorB_Quicksand.getValue() == 255)
                 || (this.ucColorR_Quicksand.getValue() == 0 && this.ucColorG_Quicksand.getValue() == 0 && this.ucColorB_Quicksand.getValue() == 0))
                {
                    // IsEnabled false blocks input to the Quicksand saturation slider until a
                    // later click that leaves a non-white, non-black colour sets it back to true.
                    this.slider_Saturation_Quicksand.IsEnabled = false;
                    this.ucColorPicker_Quicksand.IsEnabled = false;
                    this.ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_Quicksand.IsEnabled = true;
                    if (ucColorR_Quicksand.getValue() == ucColorG_Quicksand.getValue() && ucColorG_Quicksand.getValue() == ucColorB_Quicksand.getValue())
                    {
                        this.ucColorPicker_Quicksand.IsEnabled = false;
                        this.ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Quicksand.IsEnabled = true;
                        this.ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                this.ucColorR_Quicksand.bDoNotTriggerTextChange = false;
            }
            if (sender == BtnQuicksandImglight_g)
            {
                // Quicksand effect, green button: the fields get 0, 255, 0 and hue 120.
                this.ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                this.ucColorR_Quicksand.setValue(0);
                this.ucColorG_Quicksand.setValue(255);
                this.ucColorB_Quicksand.setValue(0);

                this.ucColorH_Quicksand.setValue(120);
                this.ucColorS_Quicksand.setValue(1);
                this.ucColorL_Quicksand.setValue(0.5);
                this.slider_Saturation_Quicksand.Value = 1;    //饱和度
                this.slider_Brighness_Quicksand.Value = 0.5;  //亮度
                ColorElements colorElements = this.ucColorPicker_Quicksand.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));
                GradientSlider();
                if ((this.ucColorR_Quicksand.getValue() == 255 && this.ucColorG_Quicksand.getValue() == 255 && this.ucColorB_Quicksand.getValue() == 255)
                 || (this.ucColorR_Quicksand.getValue() == 0 && this.ucColorG_Quicksand.getValue() == 0 && this.ucColorB_Quicksand.getValue() == 0))
                {
                    this.slider_Saturation_Quicksand.IsEnabled = false;
                    this.ucColorPicker_Quicksand.IsEnabled = false;
                    this.ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_Quicksand.IsEnabled = true;
                    // 0, 255, 0 has unequal channels, so the Quicksand wheel is enabled and its
                    // marker made visible.
                    if (ucColorR_Quicksand.getValue() == ucColorG_Quicksand.getValue() && ucColorG_Quicksand.getValue() == ucColorB_Quicksand.getValue())
                    {
                        this.ucColorPicker_Quicksand.IsEnabled = false;
                        this.ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Quicksand.IsEnabled = true;
                        this.ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                this.ucColorR_Quicksand.bDoNotTriggerTextChange = false;
            }
            if (sender == BtnQuicksandImglight_b)
            {
                // Quicksand effect, blue button: the fields get 0, 0, 255 and hue 240.
                this.ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                this.ucColorR_Quicksand.setValue(0);
                this.ucColorG_Quicksand.setValue(0);
                this.ucColorB_Quicksand.setValue(255);

                this.ucColorH_Quicksand.setValue(240);
                this.ucColorS_Quicksand.setValue(1);
                this.ucColorL_Quicksand.setValue(0.5);
                this.slider_Saturation_Quicksand.Value = 1;    //饱和度
                this.slider_Brighness_Quicksand.Value = 0.5;  //亮度
                ColorElements colorElements = this.ucColorPicker_Quicksand.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));
                GradientSlider();
                if ((this.ucColorR_Quicksand.getValue() == 255 && this.ucColorG_Quicksand.getValue() == 255 && this.ucColorB_Quicksand.getValue() == 255)
                 || (this.ucColorR_Quicksand.getValue() == 0 && this.ucColorG_Quicksand.getValue() == 0 && this.ucColorB_Quicksand.getValue() == 0))
                {
                    this.slider_Saturation_Quicksand.IsEnabled = false;
                    this.ucColorPicker_Quicksand.IsEnabled = false;
                    this.ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_Quicksand.IsEnabled = true;
                    if (ucColorR_Quicksand.getValue() == ucColorG_Quicksand.getValue() && ucColorG_Quicksand.getValue() == ucColorB_Quicksand.getValue())
                    {
                        this.ucColorPicker_Quicksand.IsEnabled = false;
                        this.ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Quicksand.IsEnabled = true;
                        this.ucColorPicker_Quicksand.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                this.ucColorR_Quicksand.bDoNotTriggerTextChange = false;
            }
            /*********************** Current Effect ************************/
            if (sender == BtnCurrentImglight_r)
            {
                // Current effect, red button: the same steps on the Current controls, with no
                // write to m_settings.
                this.ucColorR_Current.bDoNotTriggerTextChange = true;
                this.ucColorR_Current.setValue(255);
                this.ucColorG_Current.setValue(0);
                this.ucColorB_Current.setValue(0);

                this.ucColorH_Current.setValue(0);
                this.ucColorS_Current.setValue(1);
                this.ucColorL_Current.setValue(0.5);
                this.slider_Saturation_Current.Value = 1;    //饱和度
                this.slider_Brighness_Current.Value = 0.5;  //亮度
                ColorElements colorElements = this.ucColorPicker_Current.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));
                GradientSlider();
                // The Current fields are read back after GradientSlider. With 255, 0, 0 the colour
                // is neither white nor black.
                if ((this.ucColorR_Current.getValue() == 255 && this.ucColorG_Current.getValue() == 255 && this.ucColorB_Current.getValue() == 255)
                 || (this.ucColorR_Current.getValue() == 0 && this.ucColorG_Current.getValue() == 0 && this.ucColorB_Current.getValue() == 0))
                {
                    this.slider_Saturation_Current.IsEnabled = false;
                    this.ucColorPicker_Current.IsEnabled = false;
                    this.ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_Current.IsEnabled = true;
                    if (ucColorR_Current.getValue() == ucColorG_Current.getValue() && ucColorG_Current.getValue() == ucColorB_Current.getValue())
                    {
                        this.ucColorPicker_Current.IsEnabled = false;
                        this.ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Current.IsEnabled = true;
                        this.ucColorPicker_Current.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                this.ucColorR_Current.bDoNotTriggerTextChange = false;
            }
            if (sender == BtnCurrentImglight_g)
            {
                // Current effect, green button: the fields get 0, 255, 0.
                this.ucColorR_Current.bDoNotTriggerTextChange = true;
                this.ucColorR_Current.setValue(0);
                this.ucColorG_Current.setValue(255);
                this.ucColorB_Current.setValue(0);

                this.ucColorH_Current.setValue(120);
                this.ucColorS_Current.setValue(1);
                this.ucColorL_Current.setValue(0.5);
                this.slider_Saturation_Current.Value = 1;    //饱和度
                this.slider_Brighness_Current.Value = 0.5;  //亮度
                ColorElements colorElements = this.ucColorPicker_Current.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));
                GradientSlider();
                if ((this.ucColorR_Current.getValue() == 255 && this.ucColorG_Current.getValue() == 255 && this.ucColorB_Current.getValue() == 255)
                 || (this.ucColorR_Current.getValue() == 0 && this.ucColorG_Current.getValue() == 0 && this.ucColorB_Current.getValue() == 0))
                {
                    this.slider_Saturation_Current.IsEnabled = false;
                    this.ucColorPicker_Current.IsEnabled = false;
                    this.ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_Current.IsEnabled = true;
                    if (ucColorR_Current.getValue() == ucColorG_Current.getValue() && ucColorG_Current.getValue() == ucColorB_Current.getValue())
                    {
                        this.ucColorPicker_Current.IsEnabled = false;
                        this.ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Current.IsEnabled = true;
                        this.ucColorPicker_Current.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                this.ucColorR_Current.bDoNotTriggerTextChange = false;
            }
            if (sender == BtnCurrentImglight_b)
            {
                // Current effect, blue button: the fields get 0, 0, 255 with hue 240.
                this.ucColorR_Current.bDoNotTriggerTextChange = true;
                this.ucColorR_Current.setValue(0);
                this.ucColorG_Current.setValue(0);
                this.ucColorB_Current.setValue(255);

                this.ucColorH_Current.setValue(240);
                this.ucColorS_Current.setValue(1);
                this.ucColorL_Current.setValue(0.5);
                this.slider_Saturation_Current.Value = 1;    //饱和度
                this.slider_Brighness_Current.Value = 0.5;  //亮度
                ColorElements colorElements = this.ucColorPicker_Current.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));
                GradientSlider();
                if ((this.ucColorR_Current.getValue() == 255 && this.ucColorG_Current.getValue() == 255 && this.ucColorB_Current.getValue() == 255)
                 || (this.ucColorR_Current.getValue() == 0 && this.ucColorG_Current.getValue() == 0 && this.ucColorB_Current.getValue() == 0))
                {
                    this.slider_Saturation_Current.IsEnabled = false;
                    this.ucColorPicker_Current.IsEnabled = false;
                    this.ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_Current.IsEnabled = true;
                    // B differs from R and G, so the Current wheel stays enabled with its marker
                    // visible.
                    if (ucColorR_Current.getValue() == ucColorG_Current.getValue() && ucColorG_Current.getValue() == ucColorB_Current.getValue())
                    {
                        this.ucColorPicker_Current.IsEnabled = false;
                        this.ucColorPicker_Current.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Current.IsEnabled = true;
                        this.ucColorPicker_Current.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                this.ucColorR_Current.bDoNotTriggerTextChange = false;
            }

            /*********************** Raindrop Effect ************************/
            if (sender == BtnRainDropImglight_r)
            {
                // RainDrop effect, red button, the last group of branches. It follows the same
                // steps on the RainDrop controls.
                this.ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                this.ucColorR_RainDrop.setValue(255);
                this.ucColorG_RainDrop.setValue(0);
                this.ucColorB_RainDrop.setValue(0);

                this.ucColorH_RainDrop.setValue(0);
                this.ucColorS_RainDrop.setValue(1);
                this.ucColorL_RainDrop.setValue(0.5);
                // The RainDrop sliders are set to 1 and 0.5 like every other effect's, so each
                // quick colour is fully saturated at mid lightness.
                this.slider_Saturation_RainDrop.Value = 1;    //饱和度
                this.slider_Brighness_RainDrop.Value = 0.5;  //亮度
                ColorElements colorElements = this.ucColorPicker_RainDrop.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));
                GradientSlider();
                if ((this.ucColorR_RainDrop.getValue() == 255 && this.ucColorG_RainDrop.getValue() == 255 && this.ucColorB_RainDrop.getValue() == 255)
                 || (this.ucColorR_RainDrop.getValue() == 0 && this.ucColorG_RainDrop.getValue() == 0 && this.ucColorB_RainDrop.getValue() == 0))
                {
                    this.slider_Saturation_RainDrop.IsEnabled = false;
                    this.ucColorPicker_RainDrop.IsEnabled = false;
                    this.ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_RainDrop.IsEnabled = true;
                    if (ucColorR_RainDrop.getValue() == ucColorG_RainDrop.getValue() && ucColorG_RainDrop.getValue() == ucColorB_RainDrop.getValue())
                    {
                        this.ucColorPicker_RainDrop.IsEnabled = false;
                        this.ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_RainDrop.IsEnabled = true;
                        this.ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                this.ucColorR_RainDrop.bDoNotTriggerTextChange = false;
            }
            if (sender == BtnRainDropImglight_g)
            {
                // RainDrop effect, green button: the fields get 0, 255, 0 and hue 120.
                this.ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                this.ucColorR_RainDrop.setValue(0);
                this.ucColorG_RainDrop.setValue(255);
                this.ucColorB_RainDrop.setValue(0);

                this.ucColorH_RainDrop.setValue(120);
                this.ucColorS_RainDrop.setValue(1);
                this.ucColorL_RainDrop.setValue(0.5);
                this.slider_Saturation_RainDrop.Value = 1;    //饱和度
                this.slider_Brighness_RainDrop.Value = 0.5;  //亮度
                ColorElements colorElements = this.ucColorPicker_RainDrop.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));
                GradientSlider();
                if ((this.ucColorR_RainDrop.getValue() == 255 && this.ucColorG_RainDrop.getValue() == 255 && this.ucColorB_RainDrop.getValue() == 255)
                 || (this.ucColorR_RainDrop.getValue() == 0 && this.ucColorG_RainDrop.getValue() == 0 && this.ucColorB_RainDrop.getValue() == 0))
                {
                    this.slider_Saturation_RainDrop.IsEnabled = false;
                    this.ucColorPicker_RainDrop.IsEnabled = false;
                    this.ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_RainDrop.IsEnabled = true;
                    if (ucColorR_RainDrop.getValue() == ucColorG_RainDrop.getValue() && ucColorG_RainDrop.getValue() == ucColorB_RainDrop.getValue())
                    {
                        this.ucColorPicker_RainDrop.IsEnabled = false;
                        this.ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_RainDrop.IsEnabled = true;
                        this.ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                this.ucColorR_RainDrop.bDoNotTriggerTextChange = false;
            }
            if (sender == BtnRainDropImglight_b)
            {
                // RainDrop effect, blue button: the fields get 0, 0, 255 and hue 240.
                this.ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                this.ucColorR_RainDrop.setValue(0);
                this.ucColorG_RainDrop.setValue(0);
                this.ucColorB_RainDrop.setValue(255);

                this.ucColorH_RainDrop.setValue(240);
                this.ucColorS_RainDrop.setValue(1);
                this.ucColorL_RainDrop.setValue(0.5);
                this.slider_Saturation_RainDrop.Value = 1;    //饱和度
                this.slider_Brighness_RainDrop.Value = 0.5;  //亮度
                ColorElements colorElements = this.ucColorPicker_RainDrop.HSLtoRGB(1, 0.5);
                SetHSLParamsFromRGB(Convert.ToInt32(colorElements.R), Convert.ToInt32(colorElements.G), Convert.ToInt32(colorElements.B));
                GradientSlider();
                // With 0, 0, 255 both the white and the black test fail, so the RainDrop
                // saturation slider is enabled and the grey test decides the wheel.
                if ((this.ucColorR_RainDrop.getValue() == 255 && this.ucColorG_RainDrop.getValue() == 255 && this.ucColorB_RainDrop.getValue() == 255)
                 || (this.ucColorR_RainDrop.getValue() == 0 && this.ucColorG_RainDrop.getValue() == 0 && this.ucColorB_RainDrop.getValue() == 0))
                {
                    this.slider_Saturation_RainDrop.IsEnabled = false;
                    this.ucColorPicker_RainDrop.IsEnabled = false;
                    this.ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_RainDrop.IsEnabled = true;
                    if (ucColorR_RainDrop.getValue() == ucColorG_RainDrop.getValue() && ucColorG_RainDrop.getValue() == ucColorB_RainDrop.getValue())
                    {
                        this.ucColorPicker_RainDrop.IsEnabled = false;
                        this.ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_RainDrop.IsEnabled = true;
                        this.ucColorPicker_RainDrop.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                // Last branch of the handler. After it, the R field's flag is false again and
                // m_bColorPicker stays true.
                this.ucColorR_RainDrop.bDoNotTriggerTextChange = false;
            }
        }
    }
}
