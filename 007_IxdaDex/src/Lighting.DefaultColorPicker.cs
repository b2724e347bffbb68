/*
 * Resets the lighting page's per-effect controls to a preset colour chosen by the active profile,
 * and leaves alone the one effect the caller names. LoadDefaultColorPicker first fixes the wave
 * pattern field and runs ProfileInitial. It then reads iProfileIndex from the MainPage instance
 * and picks one of five presets: 1 red, 2 magenta, 3 blue, 4 green or 5 yellow. For every effect
 * group whose index differs from iSelectedEffect, it checks the default radio buttons and writes
 * the preset into the RGB and HSL boxes, the hue text, the saturation and lightness sliders, the
 * colour wheel and its preview circle, and for some groups the matching colour arrays in
 * m_setting. An exception stops the reset at the point where it happened and is only written to
 * the debug output.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Win32;
using System.Management;

namespace IxdaDex
{
    /// <summary>
    /// Interaction logic for Lighting.xaml
    /// </summary>
    public partial class Lighting : UserControl
    {
        //Begin Default Color Picker
        private void LoadDefaultColorPicker(int iSelectedEffect)
        {
            // One try covers the whole method, so if any group throws, the groups before it are
            // already reset and the groups after it are left unchanged. The argument is compared
            // against the effect indices 0 to 9 that guard the groups below. A value inside that
            // range spares exactly one group, which keeps whatever the user has set there. A value
            // outside it matches none of the guards, so all ten groups are reset.
            try
            {
                // The field is set to 4 here and again on the next line, before the profile is
                // looked at, so it changes even when no preset case runs. The same 4 is later
                // written as SelectedIndex of the wave and ripple pattern combo boxes.
                iWaveSelectedPattern = 4;       //Random for Wave

                iWaveSelectedPattern = 4;       //Random for Wave
                // ProfileInitial runs before the profile index is read and before any control is
                // touched. Any value it gives to the controls reset below is therefore overwritten
                // by the preset writes that follow.
                ProfileInitial();

                // The profile index selects the preset. Every preset uses saturation 1 and
                // lightness 0.5, so in HSL the RGB triple depends only on the hue: red 0, magenta
                // 300, blue 240, green 120, yellow 60. The switch has no default branch, so an
                // index other than 1 to 5 resets no control at all.
                switch (MainPage.getInstance().iProfileIndex)
                {
                    // Red preset: RGB (255, 0, 0), hue 0. With S = 1 and L = 0.5 the HSL chroma is
                    // C = (1 - |2·0.5 - 1|)·1 = 1. Hue 0 lies in the first sector, whose channels
                    // are (C, X, 0), and X = 1 - |0 mod 2 - 1| = 0. That gives (1, 0, 0), which
                    // scales to (255, 0, 0).
                    case 1://R
                        // m_bColorPicker is set to true only in this red case. The magenta, blue,
                        // green and yellow cases leave it as it was.
                        m_bColorPicker = true;

                        // Static group, index 0. It checks the 100 brightness option and pushes
                        // the preset into the colour boxes, slider, wheel and circle. It writes no
                        // m_setting array, unlike the breathing, reactive, starry night, current
                        // and rain drop groups.
                        if (iSelectedEffect != 0)
                        {
                            //Reset the Variable
                            //Static
                            RBtnStaticBrightness_100.IsChecked = true;

                            // The flag is raised only on the red box, although the green, blue,
                            // hue, saturation and lightness boxes are also written before it is
                            // lowered at the end of the block. If any call in between throws, the
                            // catch does not lower it, and it stays true.
                            ucColorR_Static.bDoNotTriggerTextChange = true;
                            // The RGB boxes receive 0 to 255 channel values and the H box receives
                            // degrees. The S and L boxes receive the same fractions, 1 and 0.5,
                            // that the sliders get a few lines below. All six are written so that
                            // the RGB and HSL views agree.
                            ucColorR_Static.setValue(255);
                            ucColorG_Static.setValue(0);
                            ucColorB_Static.setValue(0);
                            ucColorH_Static.setValue(0);
                            ucColorS_Static.setValue(1);
                            ucColorL_Static.setValue(0.5);

                            // The hue text shows the hue in degrees as a string, 0 for red.
                            // TbStaticHue is a separate control from the flagged red box, so its
                            // text changes are not bracketed by that flag.
                            TbStaticHue.Text = Convert.ToString(0);

                            // slider_S and slider_B are the static group's saturation and
                            // brightness sliders; unlike every other group, their names carry no
                            // effect suffix. They get 1 and 0.5, matching the S and L boxes above.
                            slider_S.Value = 1;
                            slider_B.Value = 0.5;

                            // The wheel takes the hue in degrees, and the preview circle is
                            // painted directly with the preset RGB; Convert.ToByte on the constant
                            // 0 and 255 cannot overflow. Nothing here derives one value from
                            // another, so changing a preset means editing the boxes, hue text,
                            // wheel and circle together in every group.
                            ucColorPicker_Static.ColorWheelSlider.Value = 0;
                            ucColorPicker_Static.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(0), Convert.ToByte(0)));

                            // GradientSlider is called only from the static group, in every
                            // preset. It comes after the saturation, brightness and wheel writes
                            // and before the flag is lowered.
                            GradientSlider();

                            // Lowering the flag closes the bracket opened above; later edits to
                            // the red box are no longer marked by it.
                            ucColorR_Static.bDoNotTriggerTextChange = false;
                        }

                        // Breathing group, index 1. Besides its controls, it writes
                        // BreathingColor_Single in m_setting as an R, G, B triple at indices 0, 1
                        // and 2, so the stored colour matches the one shown.
                        if (iSelectedEffect != 1)//!=breathing
                        {
                            ////Breathing
                            RbtnSingle_Breathing.IsChecked = true;
                            // In WPF, checking one RadioButton unchecks the others in its group. A
                            // Checked event is raised only when the button was not already
                            // checked, so re-running this method on unchanged defaults raises
                            // none.
                            RbtnSpeedMedium_DURATION_Breathing.IsChecked = true;
                            RBtnBreathingBrightness_100.IsChecked = true;


                            ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            ucColorR_Breathing.setValue(255);
                            ucColorG_Breathing.setValue(0);
                            ucColorB_Breathing.setValue(0);
                            ucColorH_Breathing.setValue(0);
                            ucColorS_Breathing.setValue(1);
                            ucColorL_Breathing.setValue(0.5);

                            TbBreathingHue.Text = Convert.ToString(0);
                            // The array gets the same three numbers as the RGB boxes, written one
                            // element at a time. A change to the preset must be copied here too,
                            // or the stored and displayed colours part ways.
                            m_setting.BreathingColor_Single[0] = 255;
                            m_setting.BreathingColor_Single[1] = 0;
                            m_setting.BreathingColor_Single[2] = 0;

                            slider_Saturation_Breathing.Value = 1;
                            slider_Brighness_Breathing.Value = 0.5;

                            ucColorPicker_Breathing.ColorWheelSlider.Value = 0;
                            ucColorPicker_Breathing.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(0), Convert.ToByte(0)));

                            ucColorR_Breathing.bDoNotTriggerTextChange = false;
                        }

                        // Colour cycle group, index 2, has no colour in this method. Only its
                        // brightness and speed options are reset, and no box, wheel, circle or
                        // m_setting array is touched.
                        if (iSelectedEffect != 2)//!=Color Cycle
                        {
                            ////Color Cycling
                            RBtnColorCycleBrightness_100.IsChecked = true;
                            RbtnSpeedMedium_ColorCycle.IsChecked = true;
                        }

                        // Wave group, index 3. Its pattern combo box is set to index 4, the value
                        // given to iWaveSelectedPattern at the top. Single, 100 brightness, medium
                        // width, medium speed and direction options are checked. No m_setting
                        // array is written for the wave colour.
                        if (iSelectedEffect != 3)//!=Wave
                        {
                            ////Wave
                            cbColorPattern_Wave.SelectedIndex = 4;

                            // The control names are used as spelled. The wave direction default is
                            // right in all five presets.
                            RbtnSingle_Wave.IsChecked = true;
                            RBtnWaveBrightness_100.IsChecked = true;
                            RbtnWidthMedium_Wave.IsChecked = true;
                            RbtnSpeedMedium_Wave.IsChecked = true;
                            RbtnDiractionRight_Wave.IsChecked = true;


                            // The wave colour boxes are bracketed by the flag on ucColorR_Wave in
                            // the same way as the static group, and are lowered at the end of this
                            // block.
                            ucColorR_Wave.bDoNotTriggerTextChange = true;
                            ucColorR_Wave.setValue(255);
                            ucColorG_Wave.setValue(0);
                            ucColorB_Wave.setValue(0);
                            ucColorH_Wave.setValue(0);
                            ucColorS_Wave.setValue(1);
                            ucColorL_Wave.setValue(0.5);

                            TbWaveHue.Text = Convert.ToString(0);

                            slider_Saturation_Wave.Value = 1;
                            slider_Brighness_Wave.Value = 0.5;

                            ucColorPicker_Wave.ColorWheelSlider.Value = 0;
                            ucColorPicker_Wave.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(0), Convert.ToByte(0)));

                            ucColorR_Wave.bDoNotTriggerTextChange = false;
                        }

                        // Reactive group, index 4. Like breathing, it stores the preset in an
                        // m_setting array, here ReactiveColor_Single, alongside the controls.
                        if (iSelectedEffect != 4)//!=Reactive
                        {
                            ////Reactive
                            RbtnSingle_Reactive.IsChecked = true;
                            RBtnReactiveBrightness_100.IsChecked = true;
                            RbtnSpeedMedium_DURATION_Reactive.IsChecked = true;


                            ucColorR_Reactive.bDoNotTriggerTextChange = true;
                            ucColorR_Reactive.setValue(255);
                            ucColorG_Reactive.setValue(0);
                            ucColorB_Reactive.setValue(0);
                            ucColorH_Reactive.setValue(0);
                            ucColorS_Reactive.setValue(1);
                            ucColorL_Reactive.setValue(0.5);
                            TbReactiveHue.Text = Convert.ToString(0);

                            // For red, ReactiveColor_Single becomes {255, 0, 0}, the triple also
                            // given to ucColorR/G/B_Reactive.
                            m_setting.ReactiveColor_Single[0] = 255;
                            m_setting.ReactiveColor_Single[1] = 0;
                            m_setting.ReactiveColor_Single[2] = 0;

                            slider_Saturation_Reactive.Value = 1;
                            slider_Brighness_Reactive.Value = 0.5;

                            ucColorPicker_Reactive.ColorWheelSlider.Value = 0;
                            ucColorPicker_Reactive.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(0), Convert.ToByte(0)));

                            ucColorR_Reactive.bDoNotTriggerTextChange = false;
                        }

                        // Ripple group, index 5. Like wave, it sets its pattern combo box to 4 and
                        // checks medium width and speed, but it has no direction option and writes
                        // no m_setting array.
                        if (iSelectedEffect != 5)//Ripple
                        {
                            // Index 4 is the same pattern index given to the wave combo box.
                            cbColorPattern_Ripple.SelectedIndex = 4;

                            RbtnSingle_Ripple.IsChecked = true;
                            RBtnRippleBrightness_100.IsChecked = true;
                            RbtnWidthMedium_Ripple.IsChecked = true;
                            RbtnSpeedMedium_Ripple.IsChecked = true;

                            ucColorR_Ripple.bDoNotTriggerTextChange = true;
                            ucColorR_Ripple.setValue(255);
                            ucColorG_Ripple.setValue(0);
                            ucColorB_Ripple.setValue(0);
                            ucColorH_Ripple.setValue(0);
                            ucColorS_Ripple.setValue(1);
                            ucColorL_Ripple.setValue(0.5);
                            TbRippleHue.Text = Convert.ToString(0);

                            slider_Saturation_Ripple.Value = 1;
                            slider_Brighness_Ripple.Value = 0.5;

                            ucColorPicker_Ripple.ColorWheelSlider.Value = 0;
                            ucColorPicker_Ripple.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(0), Convert.ToByte(0)));

                            ucColorR_Ripple.bDoNotTriggerTextChange = false;
                        }

                        // Starry night group, index 6. The sky option is set to off and the stars
                        // to single. Even so, both StarryNight_Sky and StarryNight_Stars_Single
                        // receive the preset colour, so the stored sky colour changes although the
                        // sky is switched off.
                        if (iSelectedEffect != 6)//StarryNight
                        {
                            RbtnOff_SkyStarryNight.IsChecked = true;
                            RbtnSingle_StarsStarryNight.IsChecked = true;
                            RBtnStarryNightBrightness_100.IsChecked = true;
                            RbtnSpeedMedium_DURATION_StarryNight.IsChecked = true;

                            ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                            ucColorR_StarryNight.setValue(255);
                            ucColorG_StarryNight.setValue(0);
                            ucColorB_StarryNight.setValue(0);
                            ucColorH_StarryNight.setValue(0);
                            ucColorS_StarryNight.setValue(1);
                            ucColorL_StarryNight.setValue(0.5);
                            TbStarryNightHue.Text = Convert.ToString(0);

                            // For red, both arrays become {255, 0, 0}; each is indexed as R, G, B
                            // at positions 0, 1 and 2.
                            m_setting.StarryNight_Sky[0] = 255;
                            m_setting.StarryNight_Sky[1] = 0;
                            m_setting.StarryNight_Sky[2] = 0;

                            // The stars array gets the same triple as the sky array, so the two
                            // start out equal in every preset.
                            m_setting.StarryNight_Stars_Single[0] = 255;
                            m_setting.StarryNight_Stars_Single[1] = 0;
                            m_setting.StarryNight_Stars_Single[2] = 0;

                            slider_Saturation_StarryNight.Value = 1;
                            slider_Brighness_StarryNight.Value = 0.5;

                            ucColorPicker_StarryNight.ColorWheelSlider.Value = 0;
                            ucColorPicker_StarryNight.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(0), Convert.ToByte(0)));

                            ucColorR_StarryNight.bDoNotTriggerTextChange = false;
                        }

                        // Quicksand group, index 7. Its direction default is down for red, magenta
                        // and blue and up for green and yellow. No m_setting array is written, and
                        // only the magenta preset also repaints its six colour swatches.
                        if (iSelectedEffect != 7)//Quicksand
                        {
                            RbtnSingle_Quicksand.IsChecked = true;
                            RBtnQuicksandBrightness_100.IsChecked = true;
                            RbtnSpeedMedium_Quicksand.IsChecked = true;
                            // Down is checked here; the green and yellow presets check
                            // RbtnDiractionUp_Quicksand instead.
                            RbtnDiractionDown_Quicksand.IsChecked = true;

                            ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                            ucColorR_Quicksand.setValue(255);
                            ucColorG_Quicksand.setValue(0);
                            ucColorB_Quicksand.setValue(0);
                            ucColorH_Quicksand.setValue(0);
                            ucColorS_Quicksand.setValue(1);
                            ucColorL_Quicksand.setValue(0.5);
                            TbQuicksandHue.Text = Convert.ToString(0);

                            slider_Saturation_Quicksand.Value = 1;
                            slider_Brighness_Quicksand.Value = 0.5;

                            ucColorPicker_Quicksand.ColorWheelSlider.Value = 0;
                            ucColorPicker_Quicksand.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(0), Convert.ToByte(0)));

                            ucColorR_Quicksand.bDoNotTriggerTextChange = false;

                        }

                        // Current group, index 8, has the starry night layout: sky off, stars
                        // single, and both Current_Sky and Current_Stars_Single set to the preset
                        // triple.
                        if (iSelectedEffect != 8)//Current
                        {
                            RbtnOff_SkyCurrent.IsChecked = true;
                            RbtnSingle_StarsCurrent.IsChecked = true;
                            RBtnCurrentBrightness_100.IsChecked = true;
                            RbtnSpeedMedium_DURATION_Current.IsChecked = true;

                            ucColorR_Current.bDoNotTriggerTextChange = true;
                            ucColorR_Current.setValue(255);
                            ucColorG_Current.setValue(0);
                            ucColorB_Current.setValue(0);
                            ucColorH_Current.setValue(0);
                            ucColorS_Current.setValue(1);
                            ucColorL_Current.setValue(0.5);
                            TbCurrentHue.Text = Convert.ToString(0);

                            // As with starry night, the sky array takes the preset even though the
                            // sky option was just set to off.
                            m_setting.Current_Sky[0] = 255;
                            m_setting.Current_Sky[1] = 0;
                            m_setting.Current_Sky[2] = 0;

                            m_setting.Current_Stars_Single[0] = 255;
                            m_setting.Current_Stars_Single[1] = 0;
                            m_setting.Current_Stars_Single[2] = 0;

                            slider_Saturation_Current.Value = 1;
                            slider_Brighness_Current.Value = 0.5;

                            ucColorPicker_Current.ColorWheelSlider.Value = 0;
                            ucColorPicker_Current.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(0), Convert.ToByte(0)));

                            ucColorR_Current.bDoNotTriggerTextChange = false;
                        }

                        // Rain drop group, index 9, is the last of the ten. It follows the same
                        // layout and writes RainDrop_Sky and RainDrop_Stars_Single.
                        if (iSelectedEffect != 9)//RainDrop
                        {
                            RbtnOff_SkyRainDrop.IsChecked = true;
                            RbtnSingle_StarsRainDrop.IsChecked = true;
                            RBtnRainDropBrightness_100.IsChecked = true;
                            RbtnSpeedMedium_DURATION_RainDrop.IsChecked = true;

                            ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                            ucColorR_RainDrop.setValue(255);
                            ucColorG_RainDrop.setValue(0);
                            ucColorB_RainDrop.setValue(0);
                            ucColorH_RainDrop.setValue(0);
                            ucColorS_RainDrop.setValue(1);
                            ucColorL_RainDrop.setValue(0.5);
                            TbRainDropHue.Text = Convert.ToString(0);

                            // Both rain drop arrays become {255, 0, 0} for red, the same as the
                            // RGB boxes.
                            m_setting.RainDrop_Sky[0] = 255;
                            m_setting.RainDrop_Sky[1] = 0;
                            m_setting.RainDrop_Sky[2] = 0;

                            m_setting.RainDrop_Stars_Single[0] = 255;
                            m_setting.RainDrop_Stars_Single[1] = 0;
                            m_setting.RainDrop_Stars_Single[2] = 0;

                            slider_Saturation_RainDrop.Value = 1;
                            slider_Brighness_RainDrop.Value = 0.5;

                            ucColorPicker_RainDrop.ColorWheelSlider.Value = 0;
                            ucColorPicker_RainDrop.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(0), Convert.ToByte(0)));

                            ucColorR_RainDrop.bDoNotTriggerTextChange = false;
                        }
                        // This ends the red preset. C# does not allow a non-empty case to fall
                        // through, so each case needs its own break.
                        break;
                    // Magenta preset: RGB (255, 0, 255), hue 300. With C = 1, hue 300 is in the
                    // last sector, H' = 5, and X = 1 - |5 mod 2 - 1| = 1. That sector's channels
                    // are (C, 0, X) = (1, 0, 1), which gives (255, 0, 255). m_bColorPicker is not
                    // touched in this case.
                    case 2://M
                        // The magenta static block differs from red only in its numbers: red and
                        // blue channels 255, green 0, and hue 300 in the box, the text and the
                        // wheel.
                        if (iSelectedEffect != 0)
                        {
                            //Static
                            RBtnStaticBrightness_100.IsChecked = true;

                            ucColorR_Static.bDoNotTriggerTextChange = true;
                            ucColorR_Static.setValue(255);
                            ucColorG_Static.setValue(0);
                            ucColorB_Static.setValue(255);
                            // The H box, hue text and wheel all carry 300 here; they must stay
                            // equal to each other and consistent with the RGB triple.
                            ucColorH_Static.setValue(300);
                            ucColorS_Static.setValue(1);
                            ucColorL_Static.setValue(0.5);

                            TbStaticHue.Text = Convert.ToString(300);

                            slider_S.Value = 1;
                            slider_B.Value = 0.5;

                            // The wheel is set to 300 degrees, and the circle below is painted
                            // with (255, 0, 255) to match.
                            ucColorPicker_Static.ColorWheelSlider.Value = 300;
                            ucColorPicker_Static.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(0), Convert.ToByte(255)));

                            GradientSlider();

                            ucColorR_Static.bDoNotTriggerTextChange = false;
                        }

                        // Magenta breathing writes BreathingColor_Single as {255, 0, 255} along
                        // with its controls.
                        if (iSelectedEffect != 1)
                        {
                            ////Breathing
                            RbtnSingle_Breathing.IsChecked = true;
                            RbtnSpeedMedium_DURATION_Breathing.IsChecked = true;
                            RBtnBreathingBrightness_100.IsChecked = true;

                            ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            ucColorR_Breathing.setValue(255);
                            ucColorG_Breathing.setValue(0);
                            ucColorB_Breathing.setValue(255);
                            ucColorH_Breathing.setValue(300);
                            ucColorS_Breathing.setValue(1);
                            ucColorL_Breathing.setValue(0.5);

                            TbBreathingHue.Text = Convert.ToString(300);
                            // Index 2 gets 255 here, unlike red, because magenta has full blue.
                            m_setting.BreathingColor_Single[0] = 255;
                            m_setting.BreathingColor_Single[1] = 0;
                            m_setting.BreathingColor_Single[2] = 255;

                            slider_Saturation_Breathing.Value = 1;
                            slider_Brighness_Breathing.Value = 0.5;

                            ucColorPicker_Breathing.ColorWheelSlider.Value = 300;
                            ucColorPicker_Breathing.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(0), Convert.ToByte(255)));

                            ucColorR_Breathing.bDoNotTriggerTextChange = false;
                        }

                        // The colour cycle reset is the same in every preset, since it carries no
                        // colour.
                        if (iSelectedEffect != 2)
                        {
                            ////Color Cycle
                            RBtnColorCycleBrightness_100.IsChecked = true;
                            RbtnSpeedMedium_ColorCycle.IsChecked = true;
                        }

                        // Wave gets pattern 4, direction right and the magenta triple; as in red,
                        // no stored array is written.
                        if (iSelectedEffect != 3)
                        {
                            ////Wave
                            cbColorPattern_Wave.SelectedIndex = 4;
                            RbtnSingle_Wave.IsChecked = true;
                            RBtnWaveBrightness_100.IsChecked = true;
                            RbtnWidthMedium_Wave.IsChecked = true;
                            RbtnSpeedMedium_Wave.IsChecked = true;
                            RbtnDiractionRight_Wave.IsChecked = true;

                            ucColorR_Wave.bDoNotTriggerTextChange = true;
                            ucColorR_Wave.setValue(255);
                            ucColorG_Wave.setValue(0);
                            ucColorB_Wave.setValue(255);
                            ucColorH_Wave.setValue(300);
                            ucColorS_Wave.setValue(1);
                            ucColorL_Wave.setValue(0.5);

                            TbWaveHue.Text = Convert.ToString(300);

                            slider_Saturation_Wave.Value = 1;
                            slider_Brighness_Wave.Value = 0.5;

                            ucColorPicker_Wave.ColorWheelSlider.Value = 300;
                            ucColorPicker_Wave.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(0), Convert.ToByte(255)));

                            ucColorR_Wave.bDoNotTriggerTextChange = false;
                        }

                        // Magenta reactive writes ReactiveColor_Single as {255, 0, 255}.
                        if (iSelectedEffect != 4)
                        {
                            ////Reactive
                            RbtnSingle_Reactive.IsChecked = true;
                            RBtnReactiveBrightness_100.IsChecked = true;
                            RbtnSpeedMedium_DURATION_Reactive.IsChecked = true;

                            ucColorR_Reactive.bDoNotTriggerTextChange = true;
                            ucColorR_Reactive.setValue(255);
                            ucColorG_Reactive.setValue(0);
                            ucColorB_Reactive.setValue(255);
                            ucColorH_Reactive.setValue(300);
                            ucColorS_Reactive.setValue(1);
                            ucColorL_Reactive.setValue(0.5);
                            TbReactiveHue.Text = Convert.ToString(300);

                            // The three elements mirror ucColorR/G/B_Reactive set just above.
                            m_setting.ReactiveColor_Single[0] = 255;
                            m_setting.ReactiveColor_Single[1] = 0;
                            m_setting.ReactiveColor_Single[2] = 255;

                            slider_Saturation_Reactive.Value = 1;
                            slider_Brighness_Reactive.Value = 0.5;

                            ucColorPicker_Reactive.ColorWheelSlider.Value = 300;
                            ucColorPicker_Reactive.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(0), Convert.ToByte(255)));

                            ucColorR_Reactive.bDoNotTriggerTextChange = false;
                        }

                        // In this preset the ripple speed is checked before the width; the two
                        // options belong to different controls, so each ends up checked either
                        // way.
                        if (iSelectedEffect != 5)
                        {
                            cbColorPattern_Ripple.SelectedIndex = 4;

                            RbtnSingle_Ripple.IsChecked = true;
                            RBtnRippleBrightness_100.IsChecked = true;
                            RbtnSpeedMedium_Ripple.IsChecked = true;
                            RbtnWidthMedium_Ripple.IsChecked = true;

                            ucColorR_Ripple.bDoNotTriggerTextChange = true;
                            ucColorR_Ripple.setValue(255);
                            ucColorG_Ripple.setValue(0);
                            ucColorB_Ripple.setValue(255);
                            ucColorH_Ripple.setValue(300);
                            ucColorS_Ripple.setValue(1);
                            ucColorL_Ripple.setValue(0.5);
                            TbRippleHue.Text = Convert.ToString(300);

                            slider_Saturation_Ripple.Value = 1;
                            slider_Brighness_Ripple.Value = 0.5;

                            ucColorPicker_Ripple.ColorWheelSlider.Value = 300;
                            ucColorPicker_Ripple.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(0), Convert.ToByte(255)));

                            ucColorR_Ripple.bDoNotTriggerTextChange = false;
                        }

                        // Magenta starry night sets the sky off and stars single, then stores
                        // {255, 0, 255} in both of its arrays.
                        if (iSelectedEffect != 6)//Starrrynight
                        {
                            RbtnOff_SkyStarryNight.IsChecked = true;
                            RbtnSingle_StarsStarryNight.IsChecked = true;
                            RBtnStarryNightBrightness_100.IsChecked = true;
                            RbtnSpeedMedium_DURATION_StarryNight.IsChecked = true;

                            ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                            ucColorR_StarryNight.setValue(255);
                            ucColorG_StarryNight.setValue(0);
                            ucColorB_StarryNight.setValue(255);
                            ucColorH_StarryNight.setValue(300);
                            ucColorS_StarryNight.setValue(1);
                            ucColorL_StarryNight.setValue(0.5);
                            TbStarryNightHue.Text = Convert.ToString(300);

                            // The sky array gets the preset even though RbtnOff_SkyStarryNight was
                            // just checked.
                            m_setting.StarryNight_Sky[0] = 255;
                            m_setting.StarryNight_Sky[1] = 0;
                            m_setting.StarryNight_Sky[2] = 255;

                            m_setting.StarryNight_Stars_Single[0] = 255;
                            m_setting.StarryNight_Stars_Single[1] = 0;
                            m_setting.StarryNight_Stars_Single[2] = 255;

                            slider_Saturation_StarryNight.Value = 1;
                            slider_Brighness_StarryNight.Value = 0.5;

                            ucColorPicker_StarryNight.ColorWheelSlider.Value = 300;
                            ucColorPicker_StarryNight.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(0), Convert.ToByte(255)));

                            ucColorR_StarryNight.bDoNotTriggerTextChange = false;
                        }

                        // Quicksand in the magenta preset does one thing no other preset does: it
                        // repaints the six colour swatch buttons from m_setting before writing the
                        // colour boxes. The direction default is still down.
                        if (iSelectedEffect != 7)//Quicksand
                        {
                            RbtnSingle_Quicksand.IsChecked = true;
                            RBtnQuicksandBrightness_100.IsChecked = true;
                            RbtnSpeedMedium_Quicksand.IsChecked = true;
                            RbtnDiractionDown_Quicksand.IsChecked = true;

                            // Each swatch background is built from three elements of a row array
                            // in m_setting, taken as R, G, B. If a row array is missing, or
                            // Convert.ToByte rejects a value (for an integer, anything outside 0
                            // to 255 throws OverflowException), the catch takes over. The
                            // quicksand boxes and the current and rain drop groups are then left
                            // unchanged, and because the flag is raised only after the swatches,
                            // it is not left set.
                            RbtnQuicksand_Color1.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.iColorRow1[0]), Convert.ToByte(m_setting.iColorRow1[1]), Convert.ToByte(m_setting.iColorRow1[2])));
                            RbtnQuicksand_Color2.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.iColorRow2[0]), Convert.ToByte(m_setting.iColorRow2[1]), Convert.ToByte(m_setting.iColorRow2[2])));
                            RbtnQuicksand_Color3.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.iColorRow3[0]), Convert.ToByte(m_setting.iColorRow3[1]), Convert.ToByte(m_setting.iColorRow3[2])));
                            RbtnQuicksand_Color4.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.iColorRow4[0]), Convert.ToByte(m_setting.iColorRow4[1]), Convert.ToByte(m_setting.iColorRow4[2])));
                            RbtnQuicksand_Color5.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.iColorRow5[0]), Convert.ToByte(m_setting.iColorRow5[1]), Convert.ToByte(m_setting.iColorRow5[2])));
                            // The six swatches map one to one onto rows 1 to 6. The swatches are
                            // repainted from whatever the rows hold, not from the magenta preset.
                            RbtnQuicksand_Color6.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_setting.iColorRow6[0]), Convert.ToByte(m_setting.iColorRow6[1]), Convert.ToByte(m_setting.iColorRow6[2])));

                            // The quicksand colour boxes are written after the swatches and are
                            // not influenced by them; they get the plain magenta triple.
                            ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                            ucColorR_Quicksand.setValue(255);
                            ucColorG_Quicksand.setValue(0);
                            ucColorB_Quicksand.setValue(255);
                            ucColorH_Quicksand.setValue(300);
                            ucColorS_Quicksand.setValue(1);
                            ucColorL_Quicksand.setValue(0.5);
                            TbQuicksandHue.Text = Convert.ToString(300);

                            slider_Saturation_Quicksand.Value = 1;
                            slider_Brighness_Quicksand.Value = 0.5;

                            ucColorPicker_Quicksand.ColorWheelSlider.Value = 300;
                            ucColorPicker_Quicksand.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(0), Convert.ToByte(255)));

                            ucColorR_Quicksand.bDoNotTriggerTextChange = false;

                        }

                        // Magenta current sets the sky off and stars single and stores {255, 0,
                        // 255} in both Current arrays.
                        if (iSelectedEffect != 8)//Current
                        {
                            RbtnOff_SkyCurrent.IsChecked = true;
                            RbtnSingle_StarsCurrent.IsChecked = true;
                            RBtnCurrentBrightness_100.IsChecked = true;
                            RbtnSpeedMedium_DURATION_Current.IsChecked = true;

                            ucColorR_Current.bDoNotTriggerTextChange = true;
                            ucColorR_Current.setValue(255);
                            ucColorG_Current.setValue(0);
                            ucColorB_Current.setValue(255);
                            ucColorH_Current.setValue(300);
                            ucColorS_Current.setValue(1);
                            ucColorL_Current.setValue(0.5);
                            TbCurrentHue.Text = Convert.ToString(300);

                            // The sky array changes although the sky option is off, as in every
                            // preset.
                            m_setting.Current_Sky[0] = 255;
                            m_setting.Current_Sky[1] = 0;
                            m_setting.Current_Sky[2] = 255;

                            m_setting.Current_Stars_Single[0] = 255;
                            m_setting.Current_Stars_Single[1] = 0;
                            m_setting.Current_Stars_Single[2] = 255;

                            slider_Saturation_Current.Value = 1;
                            slider_Brighness_Current.Value = 0.5;

                            ucColorPicker_Current.ColorWheelSlider.Value = 300;
                            ucColorPicker_Current.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(0), Convert.ToByte(255)));

                            ucColorR_Current.bDoNotTriggerTextChange = false;

                        }

                        // Magenta rain drop mirrors the current block with its own controls and
                        // RainDrop arrays.
                        if (iSelectedEffect != 9)//RainDrop
                        {
                            RbtnOff_SkyRainDrop.IsChecked = true;
                            RbtnSingle_StarsRainDrop.IsChecked = true;
                            RBtnRainDropBrightness_100.IsChecked = true;
                            RbtnSpeedMedium_DURATION_RainDrop.IsChecked = true;

                            ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                            ucColorR_RainDrop.setValue(255);
                            ucColorG_RainDrop.setValue(0);
                            ucColorB_RainDrop.setValue(255);
                            ucColorH_RainDrop.setValue(300);
                            ucColorS_RainDrop.setValue(1);
                            ucColorL_RainDrop.setValue(0.5);
                            TbRainDropHue.Text = Convert.ToString(300);

                            m_setting.RainDrop_Sky[0] = 255;
                            m_setting.RainDrop_Sky[1] = 0;
                            m_setting.RainDrop_Sky[2] = 255;

                            m_setting.RainDrop_Stars_Single[0] = 255;
                            m_setting.RainDrop_Stars_Single[1] = 0;
                            m_setting.RainDrop_Stars_Single[2] = 255;

                            slider_Saturation_RainDrop.Value = 1;
                            slider_Brighness_RainDrop.Value = 0.5;

                            ucColorPicker_RainDrop.ColorWheelSlider.Value = 300;
                            ucColorPicker_RainDrop.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(0), Convert.ToByte(255)));

                            ucColorR_RainDrop.bDoNotTriggerTextChange = false;
                        }

                        // This ends the magenta preset.
                        break;
                    // Blue preset: RGB (0, 0, 255), hue 240. H' = 4 and X = 1 - |4 mod 2 - 1| = 0.
                    // The sector from 240 to 300 has channels (X, 0, C) = (0, 0, 1), so the result
                    // is (0, 0, 255). Like magenta, this case leaves m_bColorPicker alone.
                    case 3://B
                        // The blue static block writes red and green 0, blue 255 and hue 240, then
                        // calls GradientSlider as the other presets do.
                        if (iSelectedEffect != 0)
                        {
                            //Static
                            RBtnStaticBrightness_100.IsChecked = true;

                            ucColorR_Static.bDoNotTriggerTextChange = true;
                            ucColorR_Static.setValue(0);
                            ucColorG_Static.setValue(0);
                            ucColorB_Static.setValue(255);
                            ucColorH_Static.setValue(240);
                            ucColorS_Static.setValue(1);
                            ucColorL_Static.setValue(0.5);

                            TbStaticHue.Text = Convert.ToString(240);

                            slider_S.Value = 1;
                            slider_B.Value = 0.5;

                            ucColorPicker_Static.ColorWheelSlider.Value = 240;
                            ucColorPicker_Static.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(255)));

                            GradientSlider();

                            ucColorR_Static.bDoNotTriggerTextChange = false;
                        }

                        if (iSelectedEffect != 1)
                        {
                            ////Breathing
                            RbtnSingle_Breathing.IsChecked = true;
                            RbtnSpeedMedium_DURATION_Breathing.IsChecked = true;
                            RBtnBreathingBrightness_100.IsChecked = true;
                            // The medium breathing speed is checked a second time here. The button
                            // is already checked by then, so this second call raises no Checked
                            // event and changes nothing.
                            RbtnSpeedMedium_DURATION_Breathing.IsChecked = true;

                            ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            ucColorR_Breathing.setValue(0);
                            ucColorG_Breathing.setValue(0);
                            ucColorB_Breathing.setValue(255);
                            ucColorH_Breathing.setValue(240);
                            ucColorS_Breathing.setValue(1);
                            ucColorL_Breathing.setValue(0.5);

                            TbBreathingHue.Text = Convert.ToString(240);
                            // BreathingColor_Single becomes {0, 0, 255}; only index 2 is non-zero
                            // for blue.
                            m_setting.BreathingColor_Single[0] = 0;
                            m_setting.BreathingColor_Single[1] = 0;
                            m_setting.BreathingColor_Single[2] = 255;

                            slider_Saturation_Breathing.Value = 1;
                            slider_Brighness_Breathing.Value = 0.5;

                            ucColorPicker_Breathing.ColorWheelSlider.Value = 240;
                            ucColorPicker_Breathing.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(255)));

                            ucColorR_Breathing.bDoNotTriggerTextChange = false;
                        }

                        if (iSelectedEffect != 2)
                        {
                            ////Color Cycle
                            RBtnColorCycleBrightness_100.IsChecked = true;
                            RbtnSpeedMedium_ColorCycle.IsChecked = true;
                        }

                        // Blue wave keeps pattern 4, medium width and speed, and direction right.
                        if (iSelectedEffect != 3)
                        {
                            ////Wave
                            cbColorPattern_Wave.SelectedIndex = 4;
                            RbtnSingle_Wave.IsChecked = true;
                            RBtnWaveBrightness_100.IsChecked = true;
                            RbtnWidthMedium_Wave.IsChecked = true;
                            RbtnSpeedMedium_Wave.IsChecked = true;
                            RbtnDiractionRight_Wave.IsChecked = true;

                            ucColorR_Wave.bDoNotTriggerTextChange = true;
                            ucColorR_Wave.setValue(0);
                            ucColorG_Wave.setValue(0);
                            ucColorB_Wave.setValue(255);
                            ucColorH_Wave.setValue(240);
                            ucColorS_Wave.setValue(1);
                            ucColorL_Wave.setValue(0.5);

                            TbWaveHue.Text = Convert.ToString(240);

                            slider_Saturation_Wave.Value = 1;
                            slider_Brighness_Wave.Value = 0.5;

                            ucColorPicker_Wave.ColorWheelSlider.Value = 240;
                            ucColorPicker_Wave.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(255)));

                            ucColorR_Wave.bDoNotTriggerTextChange = false;
                        }

                        // Blue reactive stores {0, 0, 255} in ReactiveColor_Single.
                        if (iSelectedEffect != 4)
                        {
                            ////Reactive
                            RbtnSingle_Reactive.IsChecked = true;
                            RBtnReactiveBrightness_100.IsChecked = true;
                            RbtnSpeedMedium_DURATION_Reactive.IsChecked = true;

                            ucColorR_Reactive.bDoNotTriggerTextChange = true;
                            ucColorR_Reactive.setValue(0);
                            ucColorG_Reactive.setValue(0);
                            ucColorB_Reactive.setValue(255);
                            ucColorH_Reactive.setValue(240);
                            ucColorS_Reactive.setValue(1);
                            ucColorL_Reactive.setValue(0.5);
                            TbReactiveHue.Text = Convert.ToString(240);

                            m_setting.ReactiveColor_Single[0] = 0;
                            m_setting.ReactiveColor_Single[1] = 0;
                            m_setting.ReactiveColor_Single[2] = 255;

                            slider_Saturation_Reactive.Value = 1;
                            slider_Brighness_Reactive.Value = 0.5;

                            ucColorPicker_Reactive.ColorWheelSlider.Value = 240;
                            ucColorPicker_Reactive.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(255)));

                            ucColorR_Reactive.bDoNotTriggerTextChange = false;
                        }

                        // Blue ripple keeps pattern 4 and medium width and speed, and writes no
                        // array.
                        if (iSelectedEffect != 5)
                        {
                            cbColorPattern_Ripple.SelectedIndex = 4;

                            RbtnSingle_Ripple.IsChecked = true;
                            RBtnRippleBrightness_100.IsChecked = true;
                            RbtnWidthMedium_Ripple.IsChecked = true;
                            RbtnSpeedMedium_Ripple.IsChecked = true;

                            ucColorR_Ripple.bDoNotTriggerTextChange = true;
                            ucColorR_Ripple.setValue(0);
                            ucColorG_Ripple.setValue(0);
                            ucColorB_Ripple.setValue(255);
                            ucColorH_Ripple.setValue(240);
                            ucColorS_Ripple.setValue(1);
                            ucColorL_Ripple.setValue(0.5);
                            TbRippleHue.Text = Convert.ToString(240);

                            slider_Saturation_Ripple.Value = 1;
                            slider_Brighness_Ripple.Value = 0.5;

                            ucColorPicker_Ripple.ColorWheelSlider.Value = 240;
                            ucColorPicker_Ripple.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(255)));

                            ucColorR_Ripple.bDoNotTriggerTextChange = false;
                        }

                        // Blue starry night sets the sky off and stars single, and both of its
                        // arrays get {0, 0, 255}.
                        if (iSelectedEffect != 6)
                        {
                            RbtnOff_SkyStarryNight.IsChecked = true;
                            RbtnSingle_StarsStarryNight.IsChecked = true;
                            RBtnStarryNightBrightness_100.IsChecked = true;
                            RbtnSpeedMedium_DURATION_StarryNight.IsChecked = true;

                            ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                            ucColorR_StarryNight.setValue(0);
                            ucColorG_StarryNight.setValue(0);
                            ucColorB_StarryNight.setValue(255);
                            ucColorH_StarryNight.setValue(240);
                            ucColorS_StarryNight.setValue(1);
                            ucColorL_StarryNight.setValue(0.5);
                            TbStarryNightHue.Text = Convert.ToString(240);

                            m_setting.StarryNight_Sky[0] = 0;
                            m_setting.StarryNight_Sky[1] = 0;
                            m_setting.StarryNight_Sky[2] = 255;

                            m_setting.StarryNight_Stars_Single[0] = 0;
                            m_setting.StarryNight_Stars_Single[1] = 0;
                            m_setting.StarryNight_Stars_Single[2] = 255;

                            slider_Saturation_StarryNight.Value = 1;
                            slider_Brighness_StarryNight.Value = 0.5;

                            ucColorPicker_StarryNight.ColorWheelSlider.Value = 240;
                            ucColorPicker_StarryNight.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(255)));

                            ucColorR_StarryNight.bDoNotTriggerTextChange = false;
                        }

                        // Blue quicksand keeps direction down, as red and magenta do, and does not
                        // repaint the swatches.
                        if (iSelectedEffect != 7)//Quicksand
                        {
                            RbtnSingle_Quicksand.IsChecked = true;
                            RBtnQuicksandBrightness_100.IsChecked = true;
                            RbtnSpeedMedium_Quicksand.IsChecked = true;
                            // This is the last preset to default the quicksand direction to down.
                            RbtnDiractionDown_Quicksand.IsChecked = true;

                            ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                            ucColorR_Quicksand.setValue(0);
                            ucColorG_Quicksand.setValue(0);
                            ucColorB_Quicksand.setValue(255);
                            ucColorH_Quicksand.setValue(240);
                            ucColorS_Quicksand.setValue(1);
                            ucColorL_Quicksand.setValue(0.5);
                            TbQuicksandHue.Text = Convert.ToString(240);

                            slider_Saturation_Quicksand.Value = 1;
                            slider_Brighness_Quicksand.Value = 0.5;

                            ucColorPicker_Quicksand.ColorWheelSlider.Value = 240;
                            ucColorPicker_Quicksand.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(255)));

                            ucColorR_Quicksand.bDoNotTriggerTextChange = false;

                        }

                        // Blue current stores {0, 0, 255} in both Current arrays.
                        if (iSelectedEffect != 8)//Current
                        {
                            RbtnOff_SkyCurrent.IsChecked = true;
                            RbtnSingle_StarsCurrent.IsChecked = true;
                            RBtnCurrentBrightness_100.IsChecked = true;
                            RbtnSpeedMedium_DURATION_Current.IsChecked = true;

                            ucColorR_Current.bDoNotTriggerTextChange = true;
                            ucColorR_Current.setValue(0);
                            ucColorG_Current.setValue(0);
                            ucColorB_Current.setValue(255);
                            ucColorH_Current.setValue(240);
                            ucColorS_Current.setValue(1);
                            ucColorL_Current.setValue(0.5);
                            TbCurrentHue.Text = Convert.ToString(240);

                            m_setting.Current_Sky[0] = 0;
                            m_setting.Current_Sky[1] = 0;
                            m_setting.Current_Sky[2] = 255;

                            m_setting.Current_Stars_Single[0] = 0;
                            m_setting.Current_Stars_Single[1] = 0;
                            m_setting.Current_Stars_Single[2] = 255;

                            slider_Saturation_Current.Value = 1;
                            slider_Brighness_Current.Value = 0.5;

                            ucColorPicker_Current.ColorWheelSlider.Value = 240;
                            ucColorPicker_Current.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(255)));

                            ucColorR_Current.bDoNotTriggerTextChange = false;

                        }

                        // Blue rain drop stores {0, 0, 255} in both RainDrop arrays.
                        if (iSelectedEffect != 9)//RainDrop
                        {
                            RbtnOff_SkyRainDrop.IsChecked = true;
                            RbtnSingle_StarsRainDrop.IsChecked = true;
                            RBtnRainDropBrightness_100.IsChecked = true;
                            RbtnSpeedMedium_DURATION_RainDrop.IsChecked = true;

                            ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                            ucColorR_RainDrop.setValue(0);
                            ucColorG_RainDrop.setValue(0);
                            ucColorB_RainDrop.setValue(255);
                            ucColorH_RainDrop.setValue(240);
                            ucColorS_RainDrop.setValue(1);
                            ucColorL_RainDrop.setValue(0.5);
                            TbRainDropHue.Text = Convert.ToString(240);

                            m_setting.RainDrop_Sky[0] = 0;
                            m_setting.RainDrop_Sky[1] = 0;
                            m_setting.RainDrop_Sky[2] = 255;

                            m_setting.RainDrop_Stars_Single[0] = 0;
                            m_setting.RainDrop_Stars_Single[1] = 0;
                            m_setting.RainDrop_Stars_Single[2] = 255;

                            slider_Saturation_RainDrop.Value = 1;
                            slider_Brighness_RainDrop.Value = 0.5;

                            ucColorPicker_RainDrop.ColorWheelSlider.Value = 240;
                            ucColorPicker_RainDrop.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(255)));

                            ucColorR_RainDrop.bDoNotTriggerTextChange = false;
                        }

                        // This ends the blue preset.
                        break;
                    // Green preset: RGB (0, 255, 0), hue 120. H' = 2 and X = 1 - |2 mod 2 - 1| =
                    // 0. The sector from 120 to 180 has channels (0, C, X) = (0, 1, 0), so the
                    // result is (0, 255, 0).
                    case 4://G
                        // The green static block writes green 255 and hue 120, and leaves red and
                        // blue at 0.
                        if (iSelectedEffect != 0)
                        {
                            //Static
                            RBtnStaticBrightness_100.IsChecked = true;

                            ucColorR_Static.bDoNotTriggerTextChange = true;
                            ucColorR_Static.setValue(0);
                            ucColorG_Static.setValue(255);
                            ucColorB_Static.setValue(0);
                            ucColorH_Static.setValue(120);
                            ucColorS_Static.setValue(1);
                            ucColorL_Static.setValue(0.5);

                            TbStaticHue.Text = Convert.ToString(120);

                            slider_S.Value = 1;
                            slider_B.Value = 0.5;

                            ucColorPicker_Static.ColorWheelSlider.Value = 120;
                            ucColorPicker_Static.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0), Convert.ToByte(255), Convert.ToByte(0)));

                            GradientSlider();

                            ucColorR_Static.bDoNotTriggerTextChange = false;
                        }

                        if (iSelectedEffect != 1)
                        {
                            ////Breathing
                            RbtnSingle_Breathing.IsChecked = true;
                            RbtnSpeedMedium_DURATION_Breathing.IsChecked = true;
                            RBtnBreathingBrightness_100.IsChecked = true;
                            // As in blue, the medium breathing speed is checked twice. The second
                            // call finds the button already checked and raises no Checked event.
                            RbtnSpeedMedium_DURATION_Breathing.IsChecked = true;

                            ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            ucColorR_Breathing.setValue(0);
                            ucColorG_Breathing.setValue(255);
                            ucColorB_Breathing.setValue(0);
                            ucColorH_Breathing.setValue(120);
                            ucColorS_Breathing.setValue(1);
                            ucColorL_Breathing.setValue(0.5);

                            TbBreathingHue.Text = Convert.ToString(120);

                            m_setting.BreathingColor_Single[0] = 0;
                            m_setting.BreathingColor_Single[1] = 255;
                            m_setting.BreathingColor_Single[2] = 0;

                            slider_Saturation_Breathing.Value = 1;
                            slider_Brighness_Breathing.Value = 0.5;

                            ucColorPicker_Breathing.ColorWheelSlider.Value = 120;
                            ucColorPicker_Breathing.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0), Convert.ToByte(255), Convert.ToByte(0)));

                            ucColorR_Breathing.bDoNotTriggerTextChange = false;
                        }

                        if (iSelectedEffect != 2)
                        {
                            ////Color Cycle
                            RBtnColorCycleBrightness_100.IsChecked = true;
                            RbtnSpeedMedium_ColorCycle.IsChecked = true;
                        }

                        // Green wave keeps pattern 4 and direction right, the same as every other
                        // preset.
                        if (iSelectedEffect != 3)
                        {
                            ////Wave
                            cbColorPattern_Wave.SelectedIndex = 4;
                            RbtnSingle_Wave.IsChecked = true;
                            RBtnWaveBrightness_100.IsChecked = true;
                            RbtnWidthMedium_Wave.IsChecked = true;
                            RbtnSpeedMedium_Wave.IsChecked = true;
                            RbtnDiractionRight_Wave.IsChecked = true;

                            ucColorR_Wave.bDoNotTriggerTextChange = true;
                            ucColorR_Wave.setValue(0);
                            ucColorG_Wave.setValue(255);
                            ucColorB_Wave.setValue(0);
                            ucColorH_Wave.setValue(120);
                            ucColorS_Wave.setValue(1);
                            ucColorL_Wave.setValue(0.5);

                            TbWaveHue.Text = Convert.ToString(120);

                            slider_Saturation_Wave.Value = 1;
                            slider_Brighness_Wave.Value = 0.5;

                            ucColorPicker_Wave.ColorWheelSlider.Value = 120;
                            ucColorPicker_Wave.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0), Convert.ToByte(255), Convert.ToByte(0)));

                            ucColorR_Wave.bDoNotTriggerTextChange = false;
                        }

                        // Green reactive stores {0, 255, 0} in ReactiveColor_Single.
                        if (iSelectedEffect != 4)
                        {
                            ////Reactive
                            RbtnSingle_Reactive.IsChecked = true;
                            RBtnReactiveBrightness_100.IsChecked = true;
                            RbtnSpeedMedium_DURATION_Reactive.IsChecked = true;

                            ucColorR_Reactive.bDoNotTriggerTextChange = true;
                            ucColorR_Reactive.setValue(0);
                            ucColorG_Reactive.setValue(255);
                            ucColorB_Reactive.setValue(0);
                            ucColorH_Reactive.setValue(120);
                            ucColorS_Reactive.setValue(1);
                            ucColorL_Reactive.setValue(0.5);
                            TbReactiveHue.Text = Convert.ToString(120);

                            m_setting.ReactiveColor_Single[0] = 0;
                            m_setting.ReactiveColor_Single[1] = 255;
                            m_setting.ReactiveColor_Single[2] = 0;

                            slider_Saturation_Reactive.Value = 1;
                            slider_Brighness_Reactive.Value = 0.5;

                            ucColorPicker_Reactive.ColorWheelSlider.Value = 120;
                            ucColorPicker_Reactive.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0), Convert.ToByte(255), Convert.ToByte(0)));

                            ucColorR_Reactive.bDoNotTriggerTextChange = false;
                        }

                        // Green ripple resets to pattern 4 with medium width and speed.
                        if (iSelectedEffect != 5)
                        {
                            cbColorPattern_Ripple.SelectedIndex = 4;

                            RbtnSingle_Ripple.IsChecked = true;
                            RBtnRippleBrightness_100.IsChecked = true;
                            RbtnWidthMedium_Ripple.IsChecked = true;
                            RbtnSpeedMedium_Ripple.IsChecked = true;

                            ucColorR_Ripple.bDoNotTriggerTextChange = true;
                            ucColorR_Ripple.setValue(0);
                            ucColorG_Ripple.setValue(255);
                            ucColorB_Ripple.setValue(0);
                            ucColorH_Ripple.setValue(120);
                            ucColorS_Ripple.setValue(1);
                            ucColorL_Ripple.setValue(0.5);
                            TbRippleHue.Text = Convert.ToString(120);

                            slider_Saturation_Ripple.Value = 1;
                            slider_Brighness_Ripple.Value = 0.5;

                            ucColorPicker_Ripple.ColorWheelSlider.Value = 120;
                            ucColorPicker_Ripple.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0), Convert.ToByte(255), Convert.ToByte(0)));

                            ucColorR_Ripple.bDoNotTriggerTextChange = false;
                        }

                        // Green starry night resets the same controls as the other presets, but
                        // writes its arrays after the sliders.
                        if (iSelectedEffect != 6)//StarryNight
                        {
                            RbtnOff_SkyStarryNight.IsChecked = true;
                            RbtnSingle_StarsStarryNight.IsChecked = true;
                            RBtnStarryNightBrightness_100.IsChecked = true;
                            RbtnSpeedMedium_DURATION_StarryNight.IsChecked = true;

                            ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                            ucColorR_StarryNight.setValue(0);
                            ucColorG_StarryNight.setValue(255);
                            ucColorB_StarryNight.setValue(0);
                            ucColorH_StarryNight.setValue(120);
                            ucColorS_StarryNight.setValue(1);
                            ucColorL_StarryNight.setValue(0.5);
                            TbStarryNightHue.Text = Convert.ToString(120);

                            slider_Saturation_StarryNight.Value = 1;
                            slider_Brighness_StarryNight.Value = 0.5;

                            // Here the arrays are written after the saturation and brightness
                            // sliders rather than before them. Within this block they are
                            // therefore the last thing changed before the wheel, and they end up
                            // holding {0, 255, 0} whatever the slider writes may set off.
                            m_setting.StarryNight_Sky[0] = 0;
                            m_setting.StarryNight_Sky[1] = 255;
                            m_setting.StarryNight_Sky[2] = 0;

                            m_setting.StarryNight_Stars_Single[0] = 0;
                            m_setting.StarryNight_Stars_Single[1] = 255;
                            m_setting.StarryNight_Stars_Single[2] = 0;

                            ucColorPicker_StarryNight.ColorWheelSlider.Value = 120;
                            ucColorPicker_StarryNight.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0), Convert.ToByte(255), Convert.ToByte(0)));

                            ucColorR_StarryNight.bDoNotTriggerTextChange = false;
                        }

                        // Green quicksand differs from red, magenta and blue in direction: up
                        // instead of down.
                        if (iSelectedEffect != 7)//Quicksand
                        {
                            RbtnSingle_Quicksand.IsChecked = true;
                            RBtnQuicksandBrightness_100.IsChecked = true;
                            RbtnSpeedMedium_Quicksand.IsChecked = true;
                            // Up is checked here; checking it unchecks the down option if both are
                            // in one radio group.
                            RbtnDiractionUp_Quicksand.IsChecked = true;

                            ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                            ucColorR_Quicksand.setValue(0);
                            ucColorG_Quicksand.setValue(255);
                            ucColorB_Quicksand.setValue(0);
                            ucColorH_Quicksand.setValue(120);
                            ucColorS_Quicksand.setValue(1);
                            ucColorL_Quicksand.setValue(0.5);
                            TbQuicksandHue.Text = Convert.ToString(120);

                            slider_Saturation_Quicksand.Value = 1;
                            slider_Brighness_Quicksand.Value = 0.5;

                            ucColorPicker_Quicksand.ColorWheelSlider.Value = 120;
                            ucColorPicker_Quicksand.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0), Convert.ToByte(255), Convert.ToByte(0)));

                            ucColorR_Quicksand.bDoNotTriggerTextChange = false;
                        }

                        // Green current stores {0, 255, 0} in both Current arrays, with the sky
                        // option off.
                        if (iSelectedEffect != 8)//Current
                        {
                            RbtnOff_SkyCurrent.IsChecked = true;
                            RbtnSingle_StarsCurrent.IsChecked = true;
                            RBtnCurrentBrightness_100.IsChecked = true;
                            RbtnSpeedMedium_DURATION_Current.IsChecked = true;

                            ucColorR_Current.bDoNotTriggerTextChange = true;
                            ucColorR_Current.setValue(0);
                            ucColorG_Current.setValue(255);
                            ucColorB_Current.setValue(0);
                            ucColorH_Current.setValue(120);
                            ucColorS_Current.setValue(1);
                            ucColorL_Current.setValue(0.5);
                            TbCurrentHue.Text = Convert.ToString(120);

                            m_setting.Current_Sky[0] = 0;
                            m_setting.Current_Sky[1] = 255;
                            m_setting.Current_Sky[2] = 0;

                            m_setting.Current_Stars_Single[0] = 0;
                            m_setting.Current_Stars_Single[1] = 255;
                            m_setting.Current_Stars_Single[2] = 0;

                            slider_Saturation_Current.Value = 1;
                            slider_Brighness_Current.Value = 0.5;

                            ucColorPicker_Current.ColorWheelSlider.Value = 120;
                            ucColorPicker_Current.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0), Convert.ToByte(255), Convert.ToByte(0)));

                            ucColorR_Current.bDoNotTriggerTextChange = false;

                        }

                        // Green rain drop stores {0, 255, 0} in both RainDrop arrays.
                        if (iSelectedEffect != 9)//RainDrop
                        {
                            RbtnOff_SkyRainDrop.IsChecked = true;
                            RbtnSingle_StarsRainDrop.IsChecked = true;
                            RBtnRainDropBrightness_100.IsChecked = true;
                            RbtnSpeedMedium_DURATION_RainDrop.IsChecked = true;

                            ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                            ucColorR_RainDrop.setValue(0);
                            ucColorG_RainDrop.setValue(255);
                            ucColorB_RainDrop.setValue(0);
                            ucColorH_RainDrop.setValue(120);
                            ucColorS_RainDrop.setValue(1);
                            ucColorL_RainDrop.setValue(0.5);
                            TbRainDropHue.Text = Convert.ToString(120);

                            m_setting.RainDrop_Sky[0] = 0;
                            m_setting.RainDrop_Sky[1] = 255;
                            m_setting.RainDrop_Sky[2] = 0;

                            m_setting.RainDrop_Stars_Single[0] = 0;
                            m_setting.RainDrop_Stars_Single[1] = 255;
                            m_setting.RainDrop_Stars_Single[2] = 0;

                            slider_Saturation_RainDrop.Value = 1;
                            slider_Brighness_RainDrop.Value = 0.5;

                            ucColorPicker_RainDrop.ColorWheelSlider.Value = 120;
                            ucColorPicker_RainDrop.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0), Convert.ToByte(255), Convert.ToByte(0)));

                            ucColorR_RainDrop.bDoNotTriggerTextChange = false;
                        }

                        // This ends the green preset.
                        break;
                    // Yellow preset: RGB (255, 255, 0), hue 60. H' = 1 and X = 1 - |1 mod 2 - 1| =
                    // 1. The sector from 60 to 120 has channels (X, C, 0) = (1, 1, 0), so the
                    // result is (255, 255, 0).
                    case 5://Y
                        // The yellow static block writes red and green 255, blue 0 and hue 60.
                        if (iSelectedEffect != 0)
                        {
                            //Static
                            RBtnStaticBrightness_100.IsChecked = true;

                            ucColorR_Static.bDoNotTriggerTextChange = true;
                            ucColorR_Static.setValue(255);
                            ucColorG_Static.setValue(255);
                            ucColorB_Static.setValue(0);
                            ucColorH_Static.setValue(60);
                            ucColorS_Static.setValue(1);
                            ucColorL_Static.setValue(0.5);

                            TbStaticHue.Text = Convert.ToString(60);

                            slider_S.Value = 1;
                            slider_B.Value = 0.5;

                            ucColorPicker_Static.ColorWheelSlider.Value = 60;
                            ucColorPicker_Static.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(255), Convert.ToByte(0)));

                            GradientSlider();

                            ucColorR_Static.bDoNotTriggerTextChange = false;
                        }

                        // Yellow breathing checks the medium speed once, as red and magenta do,
                        // and stores {255, 255, 0}.
                        if (iSelectedEffect != 1)
                        {
                            ////Breathing
                            RbtnSingle_Breathing.IsChecked = true;
                            RbtnSpeedMedium_DURATION_Breathing.IsChecked = true;
                            RBtnBreathingBrightness_100.IsChecked = true;

                            ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            ucColorR_Breathing.setValue(255);
                            ucColorG_Breathing.setValue(255);
                            ucColorB_Breathing.setValue(0);
                            ucColorH_Breathing.setValue(60);
                            ucColorS_Breathing.setValue(1);
                            ucColorL_Breathing.setValue(0.5);

                            TbBreathingHue.Text = Convert.ToString(60);

                            m_setting.BreathingColor_Single[0] = 255;
                            m_setting.BreathingColor_Single[1] = 255;
                            m_setting.BreathingColor_Single[2] = 0;

                            slider_Saturation_Breathing.Value = 1;
                            slider_Brighness_Breathing.Value = 0.5;

                            ucColorPicker_Breathing.ColorWheelSlider.Value = 60;
                            ucColorPicker_Breathing.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(255), Convert.ToByte(0)));

                            ucColorR_Breathing.bDoNotTriggerTextChange = false;
                        }

                        if (iSelectedEffect != 2)
                        {
                            ////Color Cycle
                            RBtnColorCycleBrightness_100.IsChecked = true;
                            RbtnSpeedMedium_ColorCycle.IsChecked = true;
                        }

                        // Yellow wave keeps pattern 4 and direction right.
                        if (iSelectedEffect != 3)
                        {
                            ////Wave
                            cbColorPattern_Wave.SelectedIndex = 4;

                            RbtnSingle_Wave.IsChecked = true;
                            RBtnWaveBrightness_100.IsChecked = true;
                            RbtnWidthMedium_Wave.IsChecked = true;
                            RbtnSpeedMedium_Wave.IsChecked = true;
                            RbtnDiractionRight_Wave.IsChecked = true;

                            ucColorR_Wave.bDoNotTriggerTextChange = true;
                            ucColorR_Wave.setValue(255);
                            ucColorG_Wave.setValue(255);
                            ucColorB_Wave.setValue(0);
                            ucColorH_Wave.setValue(60);
                            ucColorS_Wave.setValue(1);
                            ucColorL_Wave.setValue(0.5);

                            TbWaveHue.Text = Convert.ToString(60);

                            slider_Saturation_Wave.Value = 1;
                            slider_Brighness_Wave.Value = 0.5;

                            ucColorPicker_Wave.ColorWheelSlider.Value = 60;
                            ucColorPicker_Wave.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(255), Convert.ToByte(0)));

                            ucColorR_Wave.bDoNotTriggerTextChange = false;
                        }

                        // Yellow reactive stores {255, 255, 0} in ReactiveColor_Single.
                        if (iSelectedEffect != 4)
                        {
                            ////Reactive
                            RbtnSingle_Reactive.IsChecked = true;
                            RBtnReactiveBrightness_100.IsChecked = true;
                            RbtnSpeedMedium_DURATION_Reactive.IsChecked = true;

                            ucColorR_Reactive.bDoNotTriggerTextChange = true;
                            ucColorR_Reactive.setValue(255);
                            ucColorG_Reactive.setValue(255);
                            ucColorB_Reactive.setValue(0);
                            ucColorH_Reactive.setValue(60);
                            ucColorS_Reactive.setValue(1);
                            ucColorL_Reactive.setValue(0.5);
                            TbReactiveHue.Text = Convert.ToString(60);

                            m_setting.ReactiveColor_Single[0] = 255;
                            m_setting.ReactiveColor_Single[1] = 255;
                            m_setting.ReactiveColor_Single[2] = 0;

                            slider_Saturation_Reactive.Value = 1;
                            slider_Brighness_Reactive.Value = 0.5;

                            ucColorPicker_Reactive.ColorWheelSlider.Value = 60;
                            ucColorPicker_Reactive.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(255), Convert.ToByte(0)));

                            ucColorR_Reactive.bDoNotTriggerTextChange = false;
                        }

                        // Yellow ripple resets to pattern 4 with medium width and speed.
                        if (iSelectedEffect != 5)
                        {
                            cbColorPattern_Ripple.SelectedIndex = 4;

                            RbtnSingle_Ripple.IsChecked = true;
                            RBtnRippleBrightness_100.IsChecked = true;
                            RbtnWidthMedium_Ripple.IsChecked = true;
                            RbtnSpeedMedium_Ripple.IsChecked = true;

                            ucColorR_Ripple.bDoNotTriggerTextChange = true;
                            ucColorR_Ripple.setValue(255);
                            ucColorG_Ripple.setValue(255);
                            ucColorB_Ripple.setValue(0);
                            ucColorH_Ripple.setValue(60);
                            ucColorS_Ripple.setValue(1);
                            ucColorL_Ripple.setValue(0.5);
                            TbRippleHue.Text = Convert.ToString(60);

                            slider_Saturation_Ripple.Value = 1;
                            slider_Brighness_Ripple.Value = 0.5;

                            ucColorPicker_Ripple.ColorWheelSlider.Value = 60;
                            ucColorPicker_Ripple.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(255), Convert.ToByte(0)));

                            ucColorR_Ripple.bDoNotTriggerTextChange = false;
                        }

                        // Yellow starry night writes its arrays before the sliders, as the
                        // non-green presets do.
                        if (iSelectedEffect != 6)//starrynight
                        {
                            RbtnOff_SkyStarryNight.IsChecked = true;
                            RbtnSingle_StarsStarryNight.IsChecked = true;
                            RBtnStarryNightBrightness_100.IsChecked = true;
                            RbtnSpeedMedium_DURATION_StarryNight.IsChecked = true;

                            ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                            ucColorR_StarryNight.setValue(255);
                            ucColorG_StarryNight.setValue(255);
                            ucColorB_StarryNight.setValue(0);
                            ucColorH_StarryNight.setValue(60);
                            ucColorS_StarryNight.setValue(1);
                            ucColorL_StarryNight.setValue(0.5);
                            TbStarryNightHue.Text = Convert.ToString(60);

                            m_setting.StarryNight_Sky[0] = 255;
                            m_setting.StarryNight_Sky[1] = 255;
                            m_setting.StarryNight_Sky[2] = 0;

                            m_setting.StarryNight_Stars_Single[0] = 255;
                            m_setting.StarryNight_Stars_Single[1] = 255;
                            m_setting.StarryNight_Stars_Single[2] = 0;

                            slider_Saturation_StarryNight.Value = 1;
                            slider_Brighness_StarryNight.Value = 0.5;

                            ucColorPicker_StarryNight.ColorWheelSlider.Value = 60;
                            ucColorPicker_StarryNight.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(255), Convert.ToByte(0)));

                            ucColorR_StarryNight.bDoNotTriggerTextChange = false;
                        }

                        // Yellow quicksand uses direction up, the same as green.
                        if (iSelectedEffect != 7)//Quicksand
                        {
                            RbtnSingle_Quicksand.IsChecked = true;
                            RBtnQuicksandBrightness_100.IsChecked = true;
                            RbtnSpeedMedium_Quicksand.IsChecked = true;
                            // Up is the quicksand default only for green and yellow.
                            RbtnDiractionUp_Quicksand.IsChecked = true;

                            ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                            ucColorR_Quicksand.setValue(255);
                            ucColorG_Quicksand.setValue(255);
                            ucColorB_Quicksand.setValue(0);
                            ucColorH_Quicksand.setValue(60);
                            ucColorS_Quicksand.setValue(1);
                            ucColorL_Quicksand.setValue(0.5);
                            TbQuicksandHue.Text = Convert.ToString(60);

                            slider_Saturation_Quicksand.Value = 1;
                            slider_Brighness_Quicksand.Value = 0.5;

                            ucColorPicker_Quicksand.ColorWheelSlider.Value = 60;
                            ucColorPicker_Quicksand.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(255), Convert.ToByte(0)));

                            ucColorR_Quicksand.bDoNotTriggerTextChange = false;
                        }

                        // Yellow current stores {255, 255, 0} in both Current arrays.
                        if (iSelectedEffect != 8)//Current
                        {
                            RbtnOff_SkyCurrent.IsChecked = true;
                            RbtnSingle_StarsCurrent.IsChecked = true;
                            RBtnCurrentBrightness_100.IsChecked = true;
                            RbtnSpeedMedium_DURATION_Current.IsChecked = true;

                            ucColorR_Current.bDoNotTriggerTextChange = true;
                            ucColorR_Current.setValue(255);
                            ucColorG_Current.setValue(255);
                            ucColorB_Current.setValue(0);
                            ucColorH_Current.setValue(60);
                            ucColorS_Current.setValue(1);
                            ucColorL_Current.setValue(0.5);
                            TbCurrentHue.Text = Convert.ToString(60);

                            m_setting.Current_Sky[0] = 255;
                            m_setting.Current_Sky[1] = 255;
                            m_setting.Current_Sky[2] = 0;

                            m_setting.Current_Stars_Single[0] = 255;
                            m_setting.Current_Stars_Single[1] = 255;
                            m_setting.Current_Stars_Single[2] = 0;

                            slider_Saturation_Current.Value = 1;
                            slider_Brighness_Current.Value = 0.5;

                            ucColorPicker_Current.ColorWheelSlider.Value = 60;
                            ucColorPicker_Current.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(255), Convert.ToByte(0)));

                            ucColorR_Current.bDoNotTriggerTextChange = false;

                        }

                        // Yellow rain drop is the last group reset by any preset.
                        if (iSelectedEffect != 9)//RainDrop
                        {
                            RbtnOff_SkyRainDrop.IsChecked = true;
                            RbtnSingle_StarsRainDrop.IsChecked = true;
                            RBtnRainDropBrightness_100.IsChecked = true;
                            RbtnSpeedMedium_DURATION_RainDrop.IsChecked = true;

                            ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                            ucColorR_RainDrop.setValue(255);
                            ucColorG_RainDrop.setValue(255);
                            ucColorB_RainDrop.setValue(0);
                            ucColorH_RainDrop.setValue(60);
                            ucColorS_RainDrop.setValue(1);
                            ucColorL_RainDrop.setValue(0.5);
                            TbRainDropHue.Text = Convert.ToString(60);

                            m_setting.RainDrop_Sky[0] = 255;
                            m_setting.RainDrop_Sky[1] = 255;
                            m_setting.RainDrop_Sky[2] = 0;

                            m_setting.RainDrop_Stars_Single[0] = 255;
                            m_setting.RainDrop_Stars_Single[1] = 255;
                            m_setting.RainDrop_Stars_Single[2] = 0;

                            slider_Saturation_RainDrop.Value = 1;
                            slider_Brighness_RainDrop.Value = 0.5;

                            ucColorPicker_RainDrop.ColorWheelSlider.Value = 60;
                            ucColorPicker_RainDrop.CircleRGB.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(255), Convert.ToByte(0)));

                            ucColorR_RainDrop.bDoNotTriggerTextChange = false;
                        }

                        // This final break leaves the switch. Nothing runs after it apart from the
                        // catch, which is reached only by an exception.
                        break;
                }
            }
            catch (Exception ex)
            {
                // The catch takes any exception and writes only its message, with a fixed prefix
                // and the method name, through OutputDebugString. No stack trace is kept and
                // nothing is rethrown, so the caller cannot tell a partial reset from a complete
                // one.
                OutputDebugString("[Bribetor][LoadDefaultColorPicker] Exception: " + ex.Message.ToString());
            }
        }
        //End Default Color Picker
    }
}
