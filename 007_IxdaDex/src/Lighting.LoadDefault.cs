/*
 * Resets the lighting page to one of five preset effects, chosen by the main page's iProfileIndex.
 * Depending on a stored customise-effect value, it also resets the saved profile and the device
 * effect. Each preset first does the same UI steps: pick an effect in the combo box, check that
 * effect's brightness-100 and medium-speed radio buttons, empty the wave and ripple pattern
 * canvases, set both pattern combos to index 4, and redraw their sliders. It then loads one RGB
 * colour into all nine effect colour panels while their bDoNotTriggerTextChange flags are raised.
 * Unless the value read at the start is 2, it writes the matching keys through IniHelper and sends
 * a one-element EffectModeData array to Interface.setEffect. When that value is 0 it also calls
 * Customize_Effect.CEDefault last.
 */
using System;
using System.Windows;
using System.Windows.Controls;
namespace IxdaDex
{
    /// <summary>
    /// Interaction logic for LightingPage.xaml
    /// </summary>
    public partial class Lighting : UserControl
    {

        /// <summary>
        /// Only iProfileIndex values 1 to 5 have a case, and there is no default branch, so any
        /// other index leaves the controls, the profile file and the device as they were. Within a
        /// matching case the UI reset runs whatever iLightingMode holds. Only the profile writes,
        /// the device call and CEDefault depend on it.
        /// </summary>
        public void LoadDefault()
        {
            // The "Customize Effect" value from the "Profile" section acts as a three-way switch
            // in every case. A value of 2 skips the profile writes and setEffect. A value of 0
            // does both and then calls CEDefault. Any other number does both without CEDefault. A
            // null value converts to 0 and so takes the fullest path. A value Convert cannot turn
            // into an Int32 throws here, before any control has changed.
            Int32 iLightingMode = Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Customize Effect"));
            
            // setEffect is always passed this whole array, but only mode[0] is ever filled. It is
            // built before the switch, so an unmatched profile index still allocates it and then
            // never sends it.
            EffectModeData[] mode = null;
            mode = new EffectModeData[1];
            // mode[0] starts as a fresh EffectModeData, so any field a case does not assign keeps
            // the constructor's value. Case 1, for example, assigns only speed, selected effect
            // and lightness. Case 5 leaves background, RandColor and SingleDouble untouched.
            mode[0] = new EffectModeData();
            // Example with iProfileIndex 3 and a stored mode of 1. The combo moves to index 8 and
            // every colour panel becomes 0, 0, 255. Lighting/Effect is written as "8" and
            // Lighting/Speed as "4", then setEffect(8, mode) is sent. CEDefault is not called,
            // because the mode is not 0.
            switch (MainPage.getInstance().iProfileIndex)
            {
                // Case 1 is a static red preset. The combo index 2 matches the "2" stored under
                // Lighting/Effect and the effect number later passed to setEffect. It checks the
                // colour-cycle brightness and speed radio buttons, not effect-specific ones as the
                // other cases do.
                case 1: //single color
                      
                        // The effect combo is set before the colour panels are filled, so any
                        // selection-changed handling on it runs while the panels still hold their
                        // previous colours.
                        cbEffect.SelectedIndex = 2; // static
                        RBtnColorCycleBrightness_100.IsChecked = true;
                        RbtnSpeedMedium_ColorCycle.IsChecked = true;
                        // Each case follows the same order: clear the wave canvas, set its pattern
                        // combo to 4, clear the ripple canvas, set its combo to 4, and only then
                        // redraw both sliders. So the redraw starts from empty canvases with the
                        // single-colour selection already in place.
                        PatternWaveCanvas.Children.Clear();
                        cbColorPattern_Wave.SelectedIndex = 4; // single color
                        PatternRippleCanvas.Children.Clear();
                        cbColorPattern_Ripple.SelectedIndex = 4; // single color
                        // LineBrushSlider and LineBrushSlider_Ripple run after both pattern combos
                        // have changed. Moving these calls above the combo assignments would
                        // redraw against the previous pattern selection.
                        LineBrushSlider();
                        LineBrushSlider_Ripple();
                        // Every colour panel is updated the same way. All three flags are raised
                        // first, then R, G and B are set, then all three flags are lowered. No
                        // setValue call here runs while its own panel's flag is false. In this
                        // case every panel gets 255, 0, 0.
                        ucColorR_Static.bDoNotTriggerTextChange = true;
                        ucColorG_Static.bDoNotTriggerTextChange = true;
                        ucColorB_Static.bDoNotTriggerTextChange = true;
                        ucColorR_Static.setValue(255);
                        ucColorG_Static.setValue(0);
                        ucColorB_Static.setValue(0);
                        ucColorR_Static.bDoNotTriggerTextChange = false;
                        ucColorG_Static.bDoNotTriggerTextChange = false;
                        ucColorB_Static.bDoNotTriggerTextChange = false;

                        // The Breathing panel gets the same red, bracketed by the same raise, set,
                        // lower sequence as the Static panel above.
                        ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        ucColorG_Breathing.bDoNotTriggerTextChange = true;
                        ucColorB_Breathing.bDoNotTriggerTextChange = true;
                        ucColorR_Breathing.setValue(255);
                        ucColorG_Breathing.setValue(0);
                        ucColorB_Breathing.setValue(0);
                        ucColorR_Breathing.bDoNotTriggerTextChange = false;
                        ucColorG_Breathing.bDoNotTriggerTextChange = false;
                        ucColorB_Breathing.bDoNotTriggerTextChange = false;

                        // The Wave panel colour is set here, separately from the wave pattern
                        // canvas cleared earlier in this case.
                        ucColorR_Wave.bDoNotTriggerTextChange = true;
                        ucColorG_Wave.bDoNotTriggerTextChange = true;
                        ucColorB_Wave.bDoNotTriggerTextChange = true;
                        ucColorR_Wave.setValue(255);
                 
                        ucColorG_Wave.setValue(0);
                        ucColorB_Wave.setValue(0);
                        ucColorR_Wave.bDoNotTriggerTextChange = false;
                        ucColorG_Wave.bDoNotTriggerTextChange = false;
                        ucColorB_Wave.bDoNotTriggerTextChange = false;

                        ucColorR_Ripple.bDoNotTriggerTextChange = true;
                        ucColorG_Ripple.bDoNotTriggerTextChange = true;
                        ucColorB_Ripple.bDoNotTriggerTextChange = true;
                        ucColorR_Ripple.setValue(255);
                        ucColorG_Ripple.setValue(0);
                        ucColorB_Ripple.setValue(0);
                        ucColorR_Ripple.bDoNotTriggerTextChange = false;
                        ucColorG_Ripple.bDoNotTriggerTextChange = false;
                        ucColorB_Ripple.bDoNotTriggerTextChange = false;

                        ucColorR_Reactive.bDoNotTriggerTextChange = true;
                        ucColorG_Reactive.bDoNotTriggerTextChange = true;
                        ucColorB_Reactive.bDoNotTriggerTextChange = true;
                        ucColorR_Reactive.setValue(255);
                        ucColorG_Reactive.setValue(0);
                        ucColorB_Reactive.setValue(0);
                        ucColorR_Reactive.bDoNotTriggerTextChange = false;
                        ucColorG_Reactive.bDoNotTriggerTextChange = false;
                        ucColorB_Reactive.bDoNotTriggerTextChange = false;

                        ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                        ucColorG_StarryNight.bDoNotTriggerTextChange = true;
                        ucColorB_StarryNight.bDoNotTriggerTextChange = true;
                        ucColorR_StarryNight.setValue(255);
                        ucColorG_StarryNight.setValue(0);
                        ucColorB_StarryNight.setValue(0);
                        ucColorR_StarryNight.bDoNotTriggerTextChange = false;
                        ucColorG_StarryNight.bDoNotTriggerTextChange = false;
                        ucColorB_StarryNight.bDoNotTriggerTextChange = false;

                        ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                        ucColorG_Quicksand.bDoNotTriggerTextChange = true;
                        ucColorB_Quicksand.bDoNotTriggerTextChange = true;
                        ucColorR_Quicksand.setValue(255);
                        ucColorG_Quicksand.setValue(0);
                        ucColorB_Quicksand.setValue(0);
                        ucColorR_Quicksand.bDoNotTriggerTextChange = false;
                        ucColorG_Quicksand.bDoNotTriggerTextChange = false;
                        ucColorB_Quicksand.bDoNotTriggerTextChange = false;

                        // The Current and Rain Drop panels also get red here, so every effect's
                        // colour fields agree after this preset, not just the static ones.
                        ucColorR_Current.bDoNotTriggerTextChange = true;
                        ucColorG_Current.bDoNotTriggerTextChange = true;
                        ucColorB_Current.bDoNotTriggerTextChange = true;
                        ucColorR_Current.setValue(255);
                        ucColorG_Current.setValue(0);
                        ucColorB_Current.setValue(0);
                        ucColorR_Current.bDoNotTriggerTextChange = false;
                        ucColorG_Current.bDoNotTriggerTextChange = false;
                        ucColorB_Current.bDoNotTriggerTextChange = false;

                        ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                        ucColorG_RainDrop.bDoNotTriggerTextChange = true;
                        ucColorB_RainDrop.bDoNotTriggerTextChange = true;
                        ucColorR_RainDrop.setValue(255);
                        ucColorG_RainDrop.setValue(0);
                        ucColorB_RainDrop.setValue(0);
                        ucColorR_RainDrop.bDoNotTriggerTextChange = false;
                        ucColorG_RainDrop.bDoNotTriggerTextChange = false;
                        ucColorB_RainDrop.bDoNotTriggerTextChange = false;

                        // When the stored mode is 2, everything from here to CEDefault is skipped,
                        // leaving only the control changes above. For 0 or any other value, the
                        // profile keys are written first and the device is updated after them.
                        if (iLightingMode != 2)
                        {
                        // Case 1 stores Direction and Width as 0. Cases 2 to 5 store 255 for both,
                        // so these two keys differ between this preset and the others.
                        IniHelper.getInstance().setProfile("Lighting", "Effect", "2"); // static
                        IniHelper.getInstance().setProfile("Lighting", "Speed", "2");
                        IniHelper.getInstance().setProfile("Lighting", "Lightness", "100");
                        IniHelper.getInstance().setProfile("Lighting", "RandColor", "0");
                        IniHelper.getInstance().setProfile("Lighting", "Direction", "0");
                        IniHelper.getInstance().setProfile("Lighting", "Width", "0");
                        // The device record mirrors the stored keys. Speed 2 and lightness 100
                        // match the strings just written, and byteSelectedEffect 2 matches both
                        // the Effect key and the setEffect argument.
                        mode[0].iSpeed = 2;
                        mode[0].byteSelectedEffect = Convert.ToByte(2);
                        mode[0].byteLightness = 100;
                        // Only speed, selected effect and lightness differ from a fresh
                        // EffectModeData in what is sent here. No colour is placed in mode[0] for
                        // this preset.
                        Interface.getInstance().setEffect(2, mode);
                        }
                        // This runs after setEffect, so with a stored mode of 0 the
                        // customise-effect defaults are applied last. With a stored mode of 1, the
                        // profile and device are updated but this call is skipped.
                        if (iLightingMode == 0)
                            Customize_Effect.getInstance().CEDefault();

                        break;

                // Case 2 is starry night in 255, 0, 255, matching the "violet" notes on the
                // profile keys below. The starry-night panel's sky radio is set to off and its
                // stars radio to single, along with brightness 100 and medium speed.
                case 2: // starry night
                    cbEffect.SelectedIndex = 6; // starry night
                    RbtnOff_SkyStarryNight.IsChecked = true;
                    RbtnSingle_StarsStarryNight.IsChecked = true;
                    RBtnStarryNightBrightness_100.IsChecked = true;
                    RbtnSpeedMedium_DURATION_StarryNight.IsChecked = true;
                    // The same clear, select index 4, redraw order as case 1 applies to both
                    // pattern canvases.
                    PatternWaveCanvas.Children.Clear();
                    cbColorPattern_Wave.SelectedIndex = 4; // single color
                    PatternRippleCanvas.Children.Clear();
                    cbColorPattern_Ripple.SelectedIndex = 4; // single color
                    LineBrushSlider();
                    LineBrushSlider_Ripple();
                    // All nine panels get R 255, G 0, B 255. Each panel is bracketed by raising
                    // its three flags before setValue and lowering them after.
                    ucColorR_Static.bDoNotTriggerTextChange = true;
                    ucColorG_Static.bDoNotTriggerTextChange = true;
                    ucColorB_Static.bDoNotTriggerTextChange = true;
                    ucColorR_Static.setValue(255);
                    ucColorG_Static.setValue(0);
                    ucColorB_Static.setValue(255);
                    ucColorR_Static.bDoNotTriggerTextChange = false;
                    ucColorG_Static.bDoNotTriggerTextChange = false;
                    ucColorB_Static.bDoNotTriggerTextChange = false;

                    ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    ucColorG_Breathing.bDoNotTriggerTextChange = true;
                    ucColorB_Breathing.bDoNotTriggerTextChange = true;
                    ucColorR_Breathing.setValue(255);
                    ucColorG_Breathing.setValue(0);
                    ucColorB_Breathing.setValue(255);
                    ucColorR_Breathing.bDoNotTriggerTextChange = false;
                    ucColorG_Breathing.bDoNotTriggerTextChange = false;
                    ucColorB_Breathing.bDoNotTriggerTextChange = false;

                    ucColorR_Wave.bDoNotTriggerTextChange = true;
                    ucColorG_Wave.bDoNotTriggerTextChange = true;
                    ucColorB_Wave.bDoNotTriggerTextChange = true;
                    ucColorR_Wave.setValue(255);

                    ucColorG_Wave.setValue(0);
                    ucColorB_Wave.setValue(255);
                    ucColorR_Wave.bDoNotTriggerTextChange = false;
                    ucColorG_Wave.bDoNotTriggerTextChange = false;
                    ucColorB_Wave.bDoNotTriggerTextChange = false;

                    ucColorR_Ripple.bDoNotTriggerTextChange = true;
                    ucColorG_Ripple.bDoNotTriggerTextChange = true;
                    ucColorB_Ripple.bDoNotTriggerTextChange = true;
                    ucColorR_Ripple.setValue(255);
                    ucColorG_Ripple.setValue(0);
                    ucColorB_Ripple.setValue(255);
                    ucColorR_Ripple.bDoNotTriggerTextChange = false;
                    ucColorG_Ripple.bDoNotTriggerTextChange = false;
                    ucColorB_Ripple.bDoNotTriggerTextChange = false;

                    ucColorR_Reactive.bDoNotTriggerTextChange = true;
                    ucColorG_Reactive.bDoNotTriggerTextChange = true;
                    ucColorB_Reactive.bDoNotTriggerTextChange = true;
                    ucColorR_Reactive.setValue(255);
                    ucColorG_Reactive.setValue(0);
                    ucColorB_Reactive.setValue(255);
                    ucColorR_Reactive.bDoNotTriggerTextChange = false;
                    ucColorG_Reactive.bDoNotTriggerTextChange = false;
                    ucColorB_Reactive.bDoNotTriggerTextChange = false;

                    // The starry-night panel itself gets the same colour that is later stored
                    // under the StarryNight section and placed in byteColorLevel1.
                    ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                    ucColorG_StarryNight.bDoNotTriggerTextChange = true;
                    ucColorB_StarryNight.bDoNotTriggerTextChange = true;
                    ucColorR_StarryNight.setValue(255);
                    ucColorG_StarryNight.setValue(0);
                    ucColorB_StarryNight.setValue(255);
                    ucColorR_StarryNight.bDoNotTriggerTextChange = false;
                    ucColorG_StarryNight.bDoNotTriggerTextChange = false;
                    ucColorB_StarryNight.bDoNotTriggerTextChange = false;

                    ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                    ucColorG_Quicksand.bDoNotTriggerTextChange = true;
                    ucColorB_Quicksand.bDoNotTriggerTextChange = true;
                    ucColorR_Quicksand.setValue(255);
                    ucColorG_Quicksand.setValue(0);
                    ucColorB_Quicksand.setValue(255);
                    ucColorR_Quicksand.bDoNotTriggerTextChange = false;
                    ucColorG_Quicksand.bDoNotTriggerTextChange = false;
                    ucColorB_Quicksand.bDoNotTriggerTextChange = false;

                    ucColorR_Current.bDoNotTriggerTextChange = true;
                    ucColorG_Current.bDoNotTriggerTextChange = true;
                    ucColorB_Current.bDoNotTriggerTextChange = true;
                    ucColorR_Current.setValue(255);
                    ucColorG_Current.setValue(0);
                    ucColorB_Current.setValue(255);
                    ucColorR_Current.bDoNotTriggerTextChange = false;
                    ucColorG_Current.bDoNotTriggerTextChange = false;
                    ucColorB_Current.bDoNotTriggerTextChange = false;

                    ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                    ucColorG_RainDrop.bDoNotTriggerTextChange = true;
                    ucColorB_RainDrop.bDoNotTriggerTextChange = true;
                    ucColorR_RainDrop.setValue(255);
                    ucColorG_RainDrop.setValue(0);
                    ucColorB_RainDrop.setValue(255);
                    ucColorR_RainDrop.bDoNotTriggerTextChange = false;
                    ucColorG_RainDrop.bDoNotTriggerTextChange = false;
                    ucColorB_RainDrop.bDoNotTriggerTextChange = false;

                    // This uses the same stored-mode gate as case 1. Here the mode fields are
                    // filled inside the gate, so with a stored mode of 2, mode[0] is never changed
                    // from its constructed state.
                    if (iLightingMode != 2)
                    {

                        // Speed 1 and lightness 100 are set as numbers here and stored as the
                        // strings "1" and "100" under Lighting below. Direction and width use 255
                        // in both places.
                        mode[0].iSpeed = 1;
                        mode[0].byteLightness = 100;
                        mode[0].byteRandColor = 0;
                        mode[0].byteDirection = 255;
                        mode[0].byteWidth = 255;
                        mode[0].byteSingleDouble = 0;
                        // The background is black, 0, 0, 0. byteColorLevel1 receives the panel
                        // colour 255, 0, 255. byteColorLevel1 is written by index without being
                        // created here, so a new EffectModeData must already hold an array with at
                        // least three elements, or these lines throw.
                        mode[0].byteBackgroundR = Convert.ToByte(0);
                        mode[0].byteBackgroundG = Convert.ToByte(0);
                        mode[0].byteBackgroundB = Convert.ToByte(0);
                        mode[0].byteColorLevel1[0] = Convert.ToByte(255);
                        mode[0].byteColorLevel1[1] = Convert.ToByte(0);
                        mode[0].byteColorLevel1[2] = Convert.ToByte(255);
                    // Effect "6" matches combo index 6. The colour and Single "1" go in the
                    // effect's own StarryNight section, while the shared speed, lightness,
                    // RandColor, Direction and Width keys go under Lighting.
                    IniHelper.getInstance().setProfile("Lighting", "Effect", "6"); // starry night
                    IniHelper.getInstance().setProfile("StarryNight", "ColorR", "255"); // violet
                    IniHelper.getInstance().setProfile("StarryNight", "ColorG", "0"); // violet
                    IniHelper.getInstance().setProfile("StarryNight", "ColorB", "255"); // violet
                    IniHelper.getInstance().setProfile("StarryNight", "Single", "1");
                    IniHelper.getInstance().setProfile("Lighting", "Speed", "1");
                    IniHelper.getInstance().setProfile("Lighting", "Lightness", "100");
                    IniHelper.getInstance().setProfile("Lighting", "RandColor", "0");
                    IniHelper.getInstance().setProfile("Lighting", "Direction", "255");
                    IniHelper.getInstance().setProfile("Lighting", "Width", "255");
                    // The selected effect is set just before the send. It matches the Effect key
                    // "6" and the first argument of setEffect.
                    mode[0].byteSelectedEffect = Convert.ToByte(6);
                    Interface.getInstance().setEffect(6, mode);

                    }
                    // CEDefault follows the same rule as case 1: it runs only for a stored mode of
                    // 0, and only after the device call.
                    if (iLightingMode == 0)
                        Customize_Effect.getInstance().CEDefault();

                    break;

                // Case 3 is current in blue, 0, 0, 255, with speed 4 and effect 8. The current
                // panel gets the same sky-off, single, brightness-100 and medium-speed radio
                // settings that case 2 uses for starry night.
                case 3: // current
                    cbEffect.SelectedIndex = 8; // current
                    RbtnOff_SkyCurrent.IsChecked = true;
                    RbtnSingle_StarsCurrent.IsChecked = true;
                    RBtnCurrentBrightness_100.IsChecked = true;
                    RbtnSpeedMedium_DURATION_Current.IsChecked = true;
                    PatternWaveCanvas.Children.Clear();
                    cbColorPattern_Wave.SelectedIndex = 4; // single color
                    PatternRippleCanvas.Children.Clear();
                    cbColorPattern_Ripple.SelectedIndex = 4; // single color
                    LineBrushSlider();
                    LineBrushSlider_Ripple();

                    // All nine panels get 0, 0, 255, each inside its own raise, set, lower flag
                    // sequence.
                    ucColorR_Static.bDoNotTriggerTextChange = true;
                    ucColorG_Static.bDoNotTriggerTextChange = true;
                    ucColorB_Static.bDoNotTriggerTextChange = true;
                    ucColorR_Static.setValue(0);
                    ucColorG_Static.setValue(0);
                    ucColorB_Static.setValue(255);
                    ucColorR_Static.bDoNotTriggerTextChange = false;
                    ucColorG_Static.bDoNotTriggerTextChange = false;
                    ucColorB_Static.bDoNotTriggerTextChange = false;

                    ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    ucColorG_Breathing.bDoNotTriggerTextChange = true;
                    ucColorB_Breathing.bDoNotTriggerTextChange = true;
                    ucColorR_Breathing.setValue(0);
                    ucColorG_Breathing.setValue(0);
                    ucColorB_Breathing.setValue(255);
                    ucColorR_Breathing.bDoNotTriggerTextChange = false;
                    ucColorG_Breathing.bDoNotTriggerTextChange = false;
                    ucColorB_Breathing.bDoNotTriggerTextChange = false;

                    ucColorR_Wave.bDoNotTriggerTextChange = true;
                    ucColorG_Wave.bDoNotTriggerTextChange = true;
                    ucColorB_Wave.bDoNotTriggerTextChange = true;
                    ucColorR_Wave.setValue(0);

                    ucColorG_Wave.setValue(0);
                    ucColorB_Wave.setValue(255);
                    ucColorR_Wave.bDoNotTriggerTextChange = false;
                    ucColorG_Wave.bDoNotTriggerTextChange = false;
                    ucColorB_Wave.bDoNotTriggerTextChange = false;

                    ucColorR_Ripple.bDoNotTriggerTextChange = true;
                    ucColorG_Ripple.bDoNotTriggerTextChange = true;
                    ucColorB_Ripple.bDoNotTriggerTextChange = true;
                    ucColorR_Ripple.setValue(0);
                    ucColorG_Ripple.setValue(0);
                    ucColorB_Ripple.setValue(255);
                    ucColorR_Ripple.bDoNotTriggerTextChange = false;
                    ucColorG_Ripple.bDoNotTriggerTextChange = false;
                    ucColorB_Ripple.bDoNotTriggerTextChange = false;

                    ucColorR_Reactive.bDoNotTriggerTextChange = true;
                    ucColorG_Reactive.bDoNotTriggerTextChange = true;
                    ucColorB_Reactive.bDoNotTriggerTextChange = true;
                    ucColorR_Reactive.setValue(0);
                    ucColorG_Reactive.setValue(0);
                    ucColorB_Reactive.setValue(255);
                    ucColorR_Reactive.bDoNotTriggerTextChange = false;
                    ucColorG_Reactive.bDoNotTriggerTextChange = false;
                    ucColorB_Reactive.bDoNotTriggerTextChange = false;

                    ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                    ucColorG_StarryNight.bDoNotTriggerTextChange = true;
                    ucColorB_StarryNight.bDoNotTriggerTextChange = true;
                    ucColorR_StarryNight.setValue(0);
                    ucColorG_StarryNight.setValue(0);
                    ucColorB_StarryNight.setValue(255);
                    ucColorR_StarryNight.bDoNotTriggerTextChange = false;
                    ucColorG_StarryNight.bDoNotTriggerTextChange = false;
                    ucColorB_StarryNight.bDoNotTriggerTextChange = false;

                    ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                    ucColorG_Quicksand.bDoNotTriggerTextChange = true;
                    ucColorB_Quicksand.bDoNotTriggerTextChange = true;
                    ucColorR_Quicksand.setValue(0);
                    ucColorG_Quicksand.setValue(0);
                    ucColorB_Quicksand.setValue(255);
                    ucColorR_Quicksand.bDoNotTriggerTextChange = false;
                    ucColorG_Quicksand.bDoNotTriggerTextChange = false;
                    ucColorB_Quicksand.bDoNotTriggerTextChange = false;

                    ucColorR_Current.bDoNotTriggerTextChange = true;
                    ucColorG_Current.bDoNotTriggerTextChange = true;
                    ucColorB_Current.bDoNotTriggerTextChange = true;
                    ucColorR_Current.setValue(0);
                    ucColorG_Current.setValue(0);
                    ucColorB_Current.setValue(255);
                    ucColorR_Current.bDoNotTriggerTextChange = false;
                    ucColorG_Current.bDoNotTriggerTextChange = false;
                    ucColorB_Current.bDoNotTriggerTextChange = false;

                    ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                    ucColorG_RainDrop.bDoNotTriggerTextChange = true;
                    ucColorB_RainDrop.bDoNotTriggerTextChange = true;
                    ucColorR_RainDrop.setValue(0);
                    ucColorG_RainDrop.setValue(0);
                    ucColorB_RainDrop.setValue(255);
                    ucColorR_RainDrop.bDoNotTriggerTextChange = false;
                    ucColorG_RainDrop.bDoNotTriggerTextChange = false;
                    ucColorB_RainDrop.bDoNotTriggerTextChange = false;

                    // The stored-mode gate is the same as in the earlier cases: a value of 2
                    // leaves the profile and device alone.
                    if (iLightingMode != 2)
                    {

                        // Speed is 4 for this preset, stored again as "4" under Lighting below.
                        // Lightness, direction and width match case 2.
                        mode[0].iSpeed = 4;
                        mode[0].byteLightness = 100;
                        mode[0].byteRandColor = 0;
                        mode[0].byteDirection = 255;
                        mode[0].byteWidth = 255;
                        mode[0].byteSingleDouble = 0;
                        mode[0].byteBackgroundR = Convert.ToByte(0);
                        mode[0].byteBackgroundG = Convert.ToByte(0);
                        mode[0].byteBackgroundB = Convert.ToByte(0);
                        // byteColorLevel1 receives the blue used for the panels and for the
                        // Current section keys.
                        mode[0].byteColorLevel1[0] = Convert.ToByte(0);
                        mode[0].byteColorLevel1[1] = Convert.ToByte(0);
                        mode[0].byteColorLevel1[2] = Convert.ToByte(255);
                    // Effect "8" matches combo index 8. The effect section for this preset is
                    // named "Current".
                    IniHelper.getInstance().setProfile("Lighting", "Effect", "8"); // current
                    IniHelper.getInstance().setProfile("Current", "ColorR", "0"); // blue
                    IniHelper.getInstance().setProfile("Current", "ColorG", "0"); // blue
                    IniHelper.getInstance().setProfile("Current", "ColorB", "255"); // blue
                    IniHelper.getInstance().setProfile("Current", "Single", "1");
                    IniHelper.getInstance().setProfile("Lighting", "Speed", "4");
                    IniHelper.getInstance().setProfile("Lighting", "Lightness", "100");
                    IniHelper.getInstance().setProfile("Lighting", "RandColor", "0");
                    IniHelper.getInstance().setProfile("Lighting", "Direction", "255");
                    IniHelper.getInstance().setProfile("Lighting", "Width", "255");
                    // byteSelectedEffect 8 and the setEffect argument 8 agree with the stored
                    // Effect key.
                    mode[0].byteSelectedEffect = Convert.ToByte(8);
                    Interface.getInstance().setEffect(8, mode);
                    }
                    // CEDefault again runs only for a stored mode of 0, after setEffect.
                    if (iLightingMode == 0)
                        Customize_Effect.getInstance().CEDefault();

                    break;

                // Case 4 is rain drop in green, 0, 255, 0, with speed 8 and effect 9. The
                // rain-drop panel's sky, stars, brightness and speed radios are set like those of
                // the two previous presets.
                case 4: // rain drop
                    cbEffect.SelectedIndex = 9; // rain drop
                    RbtnOff_SkyRainDrop.IsChecked = true;
                    RbtnSingle_StarsRainDrop.IsChecked = true;
                    RBtnRainDropBrightness_100.IsChecked = true;
                    RbtnSpeedMedium_DURATION_RainDrop.IsChecked = true;
                    PatternWaveCanvas.Children.Clear();
                    cbColorPattern_Wave.SelectedIndex = 4; // single color
                    PatternRippleCanvas.Children.Clear();
                    cbColorPattern_Ripple.SelectedIndex = 4; // single color
                    LineBrushSlider();
                    LineBrushSlider_Ripple();
                              
                    // All nine panels get 0, 255, 0, each inside the flag bracket.
                    ucColorR_Static.bDoNotTriggerTextChange = true;
                    ucColorG_Static.bDoNotTriggerTextChange = true;
                    ucColorB_Static.bDoNotTriggerTextChange = true;
                    ucColorR_Static.setValue(0);
                    ucColorG_Static.setValue(255);
                    ucColorB_Static.setValue(0);
                    ucColorR_Static.bDoNotTriggerTextChange = false;
                    ucColorG_Static.bDoNotTriggerTextChange = false;
                    ucColorB_Static.bDoNotTriggerTextChange = false;

                    ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    ucColorG_Breathing.bDoNotTriggerTextChange = true;
                    ucColorB_Breathing.bDoNotTriggerTextChange = true;
                    ucColorR_Breathing.setValue(0);
                    ucColorG_Breathing.setValue(255);
                    ucColorB_Breathing.setValue(0);
                    ucColorR_Breathing.bDoNotTriggerTextChange = false;
                    ucColorG_Breathing.bDoNotTriggerTextChange = false;
                    ucColorB_Breathing.bDoNotTriggerTextChange = false;

                    ucColorR_Wave.bDoNotTriggerTextChange = true;
                    ucColorG_Wave.bDoNotTriggerTextChange = true;
                    ucColorB_Wave.bDoNotTriggerTextChange = true;
                    ucColorR_Wave.setValue(0);

                    ucColorG_Wave.setValue(255);
                    ucColorB_Wave.setValue(0);
                    ucColorR_Wave.bDoNotTriggerTextChange = false;
                    ucColorG_Wave.bDoNotTriggerTextChange = false;
                    ucColorB_Wave.bDoNotTriggerTextChange = false;

                    ucColorR_Ripple.bDoNotTriggerTextChange = true;
                    ucColorG_Ripple.bDoNotTriggerTextChange = true;
                    ucColorB_Ripple.bDoNotTriggerTextChange = true;
                    ucColorR_Ripple.setValue(0);
                    ucColorG_Ripple.setValue(255);
                    ucColorB_Ripple.setValue(0);
                    ucColorR_Ripple.bDoNotTriggerTextChange = false;
                    ucColorG_Ripple.bDoNotTriggerTextChange = false;
                    ucColorB_Ripple.bDoNotTriggerTextChange = false;

                    ucColorR_Reactive.bDoNotTriggerTextChange = true;
                    ucColorG_Reactive.bDoNotTriggerTextChange = true;
                    ucColorB_Reactive.bDoNotTriggerTextChange = true;
                    ucColorR_Reactive.setValue(0);
                    ucColorG_Reactive.setValue(255);
                    ucColorB_Reactive.setValue(0);
                    ucColorR_Reactive.bDoNotTriggerTextChange = false;
                    ucColorG_Reactive.bDoNotTriggerTextChange = false;
                    ucColorB_Reactive.bDoNotTriggerTextChange = false;

                    ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                    ucColorG_StarryNight.bDoNotTriggerTextChange = true;
                    ucColorB_StarryNight.bDoNotTriggerTextChange = true;
                    ucColorR_StarryNight.setValue(0);
                    ucColorG_StarryNight.setValue(255);
                    ucColorB_StarryNight.setValue(0);
                    ucColorR_StarryNight.bDoNotTriggerTextChange = false;
                    ucColorG_StarryNight.bDoNotTriggerTextChange = false;
                    ucColorB_StarryNight.bDoNotTriggerTextChange = false;

                    ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                    ucColorG_Quicksand.bDoNotTriggerTextChange = true;
                    ucColorB_Quicksand.bDoNotTriggerTextChange = true;
                    ucColorR_Quicksand.setValue(0);
                    ucColorG_Quicksand.setValue(255);
                    ucColorB_Quicksand.setValue(0);
                    ucColorR_Quicksand.bDoNotTriggerTextChange = false;
                    ucColorG_Quicksand.bDoNotTriggerTextChange = false;
                    ucColorB_Quicksand.bDoNotTriggerTextChange = false;

                    ucColorR_Current.bDoNotTriggerTextChange = true;
                    ucColorG_Current.bDoNotTriggerTextChange = true;
                    ucColorB_Current.bDoNotTriggerTextChange = true;
                    ucColorR_Current.setValue(0);
                    ucColorG_Current.setValue(255);
                    ucColorB_Current.setValue(0);
                    ucColorR_Current.bDoNotTriggerTextChange = false;
                    ucColorG_Current.bDoNotTriggerTextChange = false;
                    ucColorB_Current.bDoNotTriggerTextChange = false;

                    ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                    ucColorG_RainDrop.bDoNotTriggerTextChange = true;
                    ucColorB_RainDrop.bDoNotTriggerTextChange = true;
                    ucColorR_RainDrop.setValue(0);
                    ucColorG_RainDrop.setValue(255);
                    ucColorB_RainDrop.setValue(0);
                    ucColorR_RainDrop.bDoNotTriggerTextChange = false;
                    ucColorG_RainDrop.bDoNotTriggerTextChange = false;
                    ucColorB_RainDrop.bDoNotTriggerTextChange = false;

                    // As before, the mode fields, profile writes and device call below are skipped
                    // for a stored mode of 2.
                    if (iLightingMode != 2)
                    {

                        // Speed 8 is the highest speed value among the five presets and is stored
                        // as "8" under Lighting below.
                        mode[0].iSpeed = 8;
                        mode[0].byteLightness = 100;
                        mode[0].byteRandColor = 0;
                        mode[0].byteDirection = 255;
                        mode[0].byteWidth = 255;
                        mode[0].byteSingleDouble = 0;
                        mode[0].byteBackgroundR = Convert.ToByte(0);
                        mode[0].byteBackgroundG = Convert.ToByte(0);
                        mode[0].byteBackgroundB = Convert.ToByte(0);
                        // byteColorLevel1 receives the green used for the panels and the Rain Drop
                        // section keys.
                        mode[0].byteColorLevel1[0] = Convert.ToByte(0);
                        mode[0].byteColorLevel1[1] = Convert.ToByte(255);
                        mode[0].byteColorLevel1[2] = Convert.ToByte(0);
                    // Effect "9" matches combo index 9. The section name for this effect is "Rain
                    // Drop", with a space, unlike the panel control names.
                    IniHelper.getInstance().setProfile("Lighting", "Effect", "9"); // rain drop
                    IniHelper.getInstance().setProfile("Rain Drop", "ColorR", "0"); // green
                    IniHelper.getInstance().setProfile("Rain Drop", "ColorG", "255"); // green
                    IniHelper.getInstance().setProfile("Rain Drop", "ColorB", "0"); // green
                    IniHelper.getInstance().setProfile("Rain Drop", "Single", "1");
                    IniHelper.getInstance().setProfile("Lighting", "Speed", "8");
                    IniHelper.getInstance().setProfile("Lighting", "Lightness", "100");
                    IniHelper.getInstance().setProfile("Lighting", "RandColor", "0");
                    IniHelper.getInstance().setProfile("Lighting", "Direction", "255");
                    IniHelper.getInstance().setProfile("Lighting", "Width","255");
                    // The selected effect 9 matches the Effect key and the setEffect argument.
                    mode[0].byteSelectedEffect = Convert.ToByte(9);
                    Interface.getInstance().setEffect(9, mode);

                    }
                    // CEDefault runs only for a stored mode of 0, and only after the device has
                    // been sent effect 9.
                    if (iLightingMode == 0)
                        Customize_Effect.getInstance().CEDefault();

                    break;
                // Case 5 is reactive in 255, 255, 0. It sets the reactive single, brightness-100
                // and medium-speed radios; unlike cases 2 to 4, no sky radio is reset here.
                case 5: // reactive
                    cbEffect.SelectedIndex = 4; // reactive
                    RbtnSingle_Reactive.IsChecked = true;
                    RBtnReactiveBrightness_100.IsChecked = true;
                    RbtnSpeedMedium_DURATION_Reactive.IsChecked = true;
                    PatternWaveCanvas.Children.Clear();
                    cbColorPattern_Wave.SelectedIndex = 4; // single color
                    PatternRippleCanvas.Children.Clear();
                    cbColorPattern_Ripple.SelectedIndex = 4; // single color
                    LineBrushSlider();
                    LineBrushSlider_Ripple();

                    // All nine panels get 255, 255, 0, each inside its raise, set, lower flag
                    // sequence.
                    ucColorR_Static.bDoNotTriggerTextChange = true;
                    ucColorG_Static.bDoNotTriggerTextChange = true;
                    ucColorB_Static.bDoNotTriggerTextChange = true;
                    ucColorR_Static.setValue(255);
                    ucColorG_Static.setValue(255);
                    ucColorB_Static.setValue(0);
                    ucColorR_Static.bDoNotTriggerTextChange = false;
                    ucColorG_Static.bDoNotTriggerTextChange = false;
                    ucColorB_Static.bDoNotTriggerTextChange = false;

                    ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    ucColorG_Breathing.bDoNotTriggerTextChange = true;
                    ucColorB_Breathing.bDoNotTriggerTextChange = true;
                    ucColorR_Breathing.setValue(255);
                    ucColorG_Breathing.setValue(255);
                    ucColorB_Breathing.setValue(0);
                    ucColorR_Breathing.bDoNotTriggerTextChange = false;
                    ucColorG_Breathing.bDoNotTriggerTextChange = false;
                    ucColorB_Breathing.bDoNotTriggerTextChange = false;

                    ucColorR_Wave.bDoNotTriggerTextChange = true;
                    ucColorG_Wave.bDoNotTriggerTextChange = true;
                    ucColorB_Wave.bDoNotTriggerTextChange = true;
                    ucColorR_Wave.setValue(255);
                
                    ucColorG_Wave.setValue(255);
                    ucColorB_Wave.setValue(0);
                    ucColorR_Wave.bDoNotTriggerTextChange = false;
                    ucColorG_Wave.bDoNotTriggerTextChange = false;
                    ucColorB_Wave.bDoNotTriggerTextChange = false;

                    ucColorR_Ripple.bDoNotTriggerTextChange = true;
                    ucColorG_Ripple.bDoNotTriggerTextChange = true;
                    ucColorB_Ripple.bDoNotTriggerTextChange = true;
                    ucColorR_Ripple.setValue(255);
                    ucColorG_Ripple.setValue(255);
                    ucColorB_Ripple.setValue(0);
                    ucColorR_Ripple.bDoNotTriggerTextChange = false;
                    ucColorG_Ripple.bDoNotTriggerTextChange = false;
                    ucColorB_Ripple.bDoNotTriggerTextChange = false;

                    ucColorR_Reactive.bDoNotTriggerTextChange = true;
                    ucColorG_Reactive.bDoNotTriggerTextChange = true;
                    ucColorB_Reactive.bDoNotTriggerTextChange = true;
                    ucColorR_Reactive.setValue(255);
                    ucColorG_Reactive.setValue(255);
                    ucColorB_Reactive.setValue(0);
                    ucColorR_Reactive.bDoNotTriggerTextChange = false;
                    ucColorG_Reactive.bDoNotTriggerTextChange = false;
                    ucColorB_Reactive.bDoNotTriggerTextChange = false;

                    ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                    ucColorG_StarryNight.bDoNotTriggerTextChange = true;
                    ucColorB_StarryNight.bDoNotTriggerTextChange = true;
                    ucColorR_StarryNight.setValue(255);
                    ucColorG_StarryNight.setValue(255);
                    ucColorB_StarryNight.setValue(0);
                    ucColorR_StarryNight.bDoNotTriggerTextChange = false;
                    ucColorG_StarryNight.bDoNotTriggerTextChange = false;
                    ucColorB_StarryNight.bDoNotTriggerTextChange = false;

                    ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                    ucColorG_Quicksand.bDoNotTriggerTextChange = true;
                    ucColorB_Quicksand.bDoNotTriggerTextChange = true;
                    ucColorR_Quicksand.setValue(255);
                    ucColorG_Quicksand.setValue(255);
                    ucColorB_Quicksand.setValue(0);
                    ucColorR_Quicksand.bDoNotTriggerTextChange = false;
                    ucColorG_Quicksand.bDoNotTriggerTextChange = false;
                    ucColorB_Quicksand.bDoNotTriggerTextChange = false;

                    ucColorR_Current.bDoNotTriggerTextChange = true;
                    ucColorG_Current.bDoNotTriggerTextChange = true;
                    ucColorB_Current.bDoNotTriggerTextChange = true;
                    ucColorR_Current.setValue(255);
                    ucColorG_Current.setValue(255);
                    ucColorB_Current.setValue(0);
                    ucColorR_Current.bDoNotTriggerTextChange = false;
                    ucColorG_Current.bDoNotTriggerTextChange = false;
                    ucColorB_Current.bDoNotTriggerTextChange = false;

                    ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                    ucColorG_RainDrop.bDoNotTriggerTextChange = true;
                    ucColorB_RainDrop.bDoNotTriggerTextChange = true;
                    ucColorR_RainDrop.setValue(255);
                    ucColorG_RainDrop.setValue(255);
                    ucColorB_RainDrop.setValue(0);
                    ucColorR_RainDrop.bDoNotTriggerTextChange = false;
                    ucColorG_RainDrop.bDoNotTriggerTextChange = false;
                    ucColorB_RainDrop.bDoNotTriggerTextChange = false;

                    // Unlike cases 2 to 4, these fields are filled before the stored-mode gate, so
                    // they are assigned even when a mode of 2 stops them being sent. The colour
                    // goes into byteColorR, byteColorG and byteColorB rather than byteColorLevel1.
                    // Background, RandColor and SingleDouble keep their constructed values.
                    mode[0].iSpeed = 1;
                    mode[0].byteLightness = 100;
                    mode[0].byteDirection = 255;
                    mode[0].byteWidth = 255;
                    mode[0].byteColorR = Convert.ToByte(255);
                    mode[0].byteColorG = Convert.ToByte(255);
                    mode[0].byteColorB = Convert.ToByte(0);
                    // The same gate applies here: a stored mode of 2 leaves the profile and device
                    // untouched, and the fields above are never used.
                    if (iLightingMode != 2)
                    {
                    // Effect "4" matches combo index 4. The colour keys in the Reactive section
                    // are spelled colorR, colorG and colorB, along with Single "1".
                    IniHelper.getInstance().setProfile("Lighting", "Effect", "4"); // reactive
                    IniHelper.getInstance().setProfile("Reactive", "colorR", "255");
                    IniHelper.getInstance().setProfile("Reactive", "colorG", "255");
                    IniHelper.getInstance().setProfile("Reactive", "colorB", "0");
                    IniHelper.getInstance().setProfile("Reactive", "Single", "1");
                    IniHelper.getInstance().setProfile("Lighting", "Speed", "1");
                    IniHelper.getInstance().setProfile("Lighting", "Lightness", "100");
                    IniHelper.getInstance().setProfile("Lighting", "RandColor", "0");
                    IniHelper.getInstance().setProfile("Lighting", "Direction", "255");
                    IniHelper.getInstance().setProfile("Lighting", "Width", "255");
                    // For this preset the effect number given to the device is 3. It is set both
                    // in byteSelectedEffect and as the first argument of setEffect.
                    mode[0].byteSelectedEffect = Convert.ToByte(3);
                    Interface.getInstance().setEffect(3, mode);

                    }
                    // CEDefault runs only for a stored mode of 0, after the reactive effect has
                    // been sent.
                    if (iLightingMode == 0)
                        Customize_Effect.getInstance().CEDefault();

                    break;

                    
            }

        }
    }
}
