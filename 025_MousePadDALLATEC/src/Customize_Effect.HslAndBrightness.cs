/*
 * Keeps each lighting effect's RGB, HSL, saturation and brightness slider, hue text box and
 * colour-wheel controls in step, and stores the chosen LED brightness level in the per-effect
 * settings. SetHSLParamsFromRGBAll fills every colour panel from a fixed starting colour chosen by
 * the profile list's selection. SetHSLParamsFromRGB and SetRGBParamsFromHSL update only the panel
 * whose ID EffectNameToID returns for the effect list's selected value, and each converts through
 * that panel's own colour picker. LEDBrightness_Checked writes a level from 0 to 4 into m_settings
 * at the effect list's selected index. The two conversion methods catch and log any exception, so
 * a failure partway through leaves the controls already written in their new state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Management;

namespace MousePad_DALLATEC
{
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Fills the HSL boxes, saturation and brightness sliders, hue text and colour wheel of
        /// seven effect panels from a preset colour. Wave and Cross always start from pure red.
        /// Static, Breathing, Comet, Glowing yo-yo and Starry night start from magenta when the
        /// profile list's selected index is 1, blue when it is 2, and red for any other index,
        /// including -1 when nothing is selected.
        /// </summary>
        private void SetHSLParamsFromRGBAll()
        {
            // One try block covers all seven panels, so an exception in any panel stops the ones
            // after it, and the panels before it keep their new values.
            try
            {
                // The same three locals are reused for every panel, and each RGBtoHSL call writes
                // them again through its ref parameters before they are read.
                double h = 0, s = 0, l = 0;

                // static
                this.ucColorR_Static.bDoNotTriggerTextChange = true;
                // The profile index is read from the MainPage singleton every time, so each
                // panel's branch depends on the selection at the moment it runs.
                if (MainPage.getInstance().LvProfile.SelectedIndex == 1) // Magenta
                    this.ucColorPicker_Static.RGBtoHSL(255, 0, 255, ref h , ref s, ref l);
                else if (MainPage.getInstance().LvProfile.SelectedIndex == 2) // Blue
                    this.ucColorPicker_Static.RGBtoHSL(0, 0, 255, ref h, ref s, ref l);
                else  // All red
                    this.ucColorPicker_Static.RGBtoHSL(255, 0, 0, ref h, ref s, ref l);

                // The H, S and L boxes get the unrounded values; only the hue text and the colour
                // wheel further down get a rounded whole number.
                this.ucColorH_Static.setValue(h);
                this.ucColorS_Static.setValue(s);
                this.ucColorL_Static.setValue(l);
                // The sliders receive the same s and l that the S and L boxes just got, so both
                // views start out showing the same values.
                this.slider_Saturation_Static.Value = s;
                this.slider_Brightness_Static.Value = l;

                // Convert.ToInt32 on a double rounds to the nearest whole number, with ties going
                // to the even one, so 299.5 becomes 300, 300.5 also becomes 300, and 120.4 becomes
                // 120.
                int h_int = System.Convert.ToInt32(h);
                this.TbHue_Static.Text = System.Convert.ToString(h_int);
                // The wheel is set to the same rounded hue as the text box, so the two agree even
                // when the H box holds a fraction.
                this.ucColorPicker_Static.ColorWheelSlider.Value = h_int;


                // breathing
                this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                // Same three-way choice as for Static. The profile index is read again here rather
                // than kept from the first check.
                if (MainPage.getInstance().LvProfile.SelectedIndex == 1) // Magenta
                    this.ucColorPicker_Breathing.RGBtoHSL(255, 0, 255, ref h, ref s, ref l);
                else if (MainPage.getInstance().LvProfile.SelectedIndex == 2) // Blue
                    this.ucColorPicker_Breathing.RGBtoHSL(0, 0, 255, ref h, ref s, ref l);
                else  // All red
                    this.ucColorPicker_Breathing.RGBtoHSL(255, 0, 0, ref h, ref s, ref l);

                // From here on the Breathing panel follows the same write order as Static: HSL
                // boxes, then sliders, then hue text and wheel.
                this.ucColorH_Breathing.setValue(h);
                this.ucColorS_Breathing.setValue(s);
                this.ucColorL_Breathing.setValue(l);
                this.slider_Saturation_Breathing.Value = s;
                this.slider_Brightness_Breathing.Value = l;

                // h_int is reused from the Static block, and it is overwritten here before it is
                // read.
                h_int = System.Convert.ToInt32(h);
                this.TbHue_Breathing.Text = System.Convert.ToString(h_int);
                this.ucColorPicker_Breathing.ColorWheelSlider.Value = h_int;

                // Wave
                this.ucColorR_Wave.bDoNotTriggerTextChange = true;
                // Wave has no profile check and always converts pure red (255, 0, 0), whatever the
                // profile list shows.
                this.ucColorPicker_Wave.RGBtoHSL(255, 0, 0, ref h, ref s, ref l);

                // h, s and l now hold the red conversion, not the values from the Breathing block.
                this.ucColorH_Wave.setValue(h);
                this.ucColorS_Wave.setValue(s);
                this.ucColorL_Wave.setValue(l);
                this.slider_Saturation_Wave.Value = s;
                this.slider_Brightness_Wave.Value = l;

                // Wave's text box and wheel get the rounded hue of red.
                h_int = System.Convert.ToInt32(h);
                this.TbHue_Wave.Text = System.Convert.ToString(h_int);
                this.ucColorPicker_Wave.ColorWheelSlider.Value = h_int;

                // comet 
                this.ucColorR_Comet.bDoNotTriggerTextChange = true;
                // Comet follows the same profile rule: 1 gives magenta, 2 gives blue, anything
                // else gives red.
                if (MainPage.getInstance().LvProfile.SelectedIndex == 1) // Magenta
                    this.ucColorPicker_Comet.RGBtoHSL(255, 0, 255, ref h, ref s, ref l);
                else if (MainPage.getInstance().LvProfile.SelectedIndex == 2) // Blue
                    this.ucColorPicker_Comet.RGBtoHSL(0, 0, 255, ref h, ref s, ref l);
                else  // All red
                    this.ucColorPicker_Comet.RGBtoHSL(255, 0, 0, ref h, ref s, ref l);

                // These receive Comet's own conversion; nothing is carried over from Wave.
                this.ucColorH_Comet.setValue(h);
                this.ucColorS_Comet.setValue(s);
                this.ucColorL_Comet.setValue(l);
                this.slider_Saturation_Comet.Value = s;
                this.slider_Brightness_Comet.Value = l;

                // Rounded in the same way as the other panels.
                h_int = System.Convert.ToInt32(h);
                this.TbHue_Comet.Text = System.Convert.ToString(h_int);
                this.ucColorPicker_Comet.ColorWheelSlider.Value = h_int;

                // glowing yo-yo
                this.ucColorR_GlowingYoyo.bDoNotTriggerTextChange = true;
                // Glowing yo-yo uses the same three-way profile choice as Static, Breathing and
                // Comet.
                if (MainPage.getInstance().LvProfile.SelectedIndex == 1) // Magenta
                    this.ucColorPicker_GlowingYoyo.RGBtoHSL(255, 0, 255, ref h, ref s, ref l);
                else if (MainPage.getInstance().LvProfile.SelectedIndex == 2) // Blue
                    this.ucColorPicker_GlowingYoyo.RGBtoHSL(0, 0, 255, ref h, ref s, ref l);
                else  // All red
                    this.ucColorPicker_GlowingYoyo.RGBtoHSL(255, 0, 0, ref h, ref s, ref l);

                // The HSL boxes and sliders follow the same pattern as the other panels.
                this.ucColorH_GlowingYoyo.setValue(h);
                this.ucColorS_GlowingYoyo.setValue(s);
                this.ucColorL_GlowingYoyo.setValue(l);
                this.slider_Saturation_GlowingYoyo.Value = s;
                this.slider_Brightness_GlowingYoyo.Value = l;

                // Whole-number hue for the text box and wheel.
                h_int = System.Convert.ToInt32(h);
                this.TbHue_GlowingYoyo.Text = System.Convert.ToString(h_int);
                this.ucColorPicker_GlowingYoyo.ColorWheelSlider.Value = h_int;

                // Cross
                this.ucColorR_Cross.bDoNotTriggerTextChange = true;
                // Like Wave, Cross ignores the profile selection and always starts from pure red.
                this.ucColorPicker_Cross.RGBtoHSL(255, 0, 0, ref h, ref s, ref l);

                // Written from the red conversion just made.
                this.ucColorH_Cross.setValue(h);
                this.ucColorS_Cross.setValue(s);
                this.ucColorL_Cross.setValue(l);
                this.slider_Saturation_Cross.Value = s;
                this.slider_Brightness_Cross.Value = l;

                // Rounded hue for Cross.
                h_int = System.Convert.ToInt32(h);
                this.TbHue_Cross.Text = System.Convert.ToString(h_int);
                this.ucColorPicker_Cross.ColorWheelSlider.Value = h_int;


                // Starry night
                this.ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                // Starry night is the last panel and uses the same profile rule as the other
                // non-Wave, non-Cross panels.
                if (MainPage.getInstance().LvProfile.SelectedIndex == 1) // Magenta
                    this.ucColorPicker_StarryNight.RGBtoHSL(255, 0, 255, ref h, ref s, ref l);
                else if (MainPage.getInstance().LvProfile.SelectedIndex == 2) // Blue
                    this.ucColorPicker_StarryNight.RGBtoHSL(0, 0, 255, ref h, ref s, ref l);
                else // All red
                    this.ucColorPicker_StarryNight.RGBtoHSL(255, 0, 0, ref h, ref s, ref l);

                // The last set of HSL box and slider updates. If nothing above threw, all seven
                // panels now show their preset.
                this.ucColorH_StarryNight.setValue(h);
                this.ucColorS_StarryNight.setValue(s);
                this.ucColorL_StarryNight.setValue(l);
                this.slider_Saturation_StarryNight.Value = s;
                this.slider_Brightness_StarryNight.Value = l;

                // After this wheel update the method returns with every panel filled.
                h_int = System.Convert.ToInt32(h);
                this.TbHue_StarryNight.Text = System.Convert.ToString(h_int);
                this.ucColorPicker_StarryNight.ColorWheelSlider.Value = h_int;
            }
            catch (Exception ex)
            {
                // The exception is only written to the debug output and not rethrown, so callers
                // see no failure and cannot tell how many panels were filled.
                OutputDebugString("[ELVAVEL BALTEUS][SetHSLParamsFromRGB] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Converts an RGB triple into HSL through the current effect's colour picker, then writes
        /// the result to that effect's HSL boxes, sliders, hue text and colour wheel. Only effect
        /// IDs 0, 1, 3, 5, 6, 7 and 8 have a branch. ID 2 (Color cycle), ID 4 (Wave plane) and any
        /// other value return without changing anything.
        /// </summary>
        private void SetHSLParamsFromRGB(int nR, int nG, int nB)
        {
            try
            {
                // These start at zero. For an effect ID with no branch they are never read.
                double h = 0, s = 0, l = 0;

                // If lvEffect.SelectedValue is null, calling ToString on it throws a
                // NullReferenceException. The catch below logs it, and no control is changed.
                int which_effect = EffectNameToID(lvEffect.SelectedValue.ToString());
                // The branch is chosen from the effect's name through EffectNameToID, not from the
                // list index that LEDBrightness_Checked uses.
                if (which_effect == 0) // Static
                {
                    // The conversion goes through the Static panel's own picker, and its results
                    // come back in h, s and l through ref.
                    this.ucColorPicker_Static.RGBtoHSL(nR, nG, nB, ref h, ref s, ref l);
                    this.ucColorH_Static.setValue(h);
                    this.ucColorS_Static.setValue(s);
                    this.ucColorL_Static.setValue(l);
                    // The sliders take the raw saturation and lightness, just as the S and L boxes
                    // do.
                    this.slider_Saturation_Static.Value = s;
                    this.slider_Brightness_Static.Value = l;

                    // Rounds to the nearest whole number, ties to even, so a hue of 239.5 shows as
                    // 240 in the text box and on the wheel.
                    int h_int = System.Convert.ToInt32(h);
                    this.TbHue_Static.Text = System.Convert.ToString(h_int);
                    this.ucColorPicker_Static.ColorWheelSlider.Value = h_int;
                }
                else if (which_effect == 1) // Breathing
                {
                    // Breathing uses the same steps as Static, through its own picker and
                    // controls.
                    this.ucColorPicker_Breathing.RGBtoHSL(nR, nG, nB, ref h, ref s, ref l);
                    this.ucColorH_Breathing.setValue(h);
                    this.ucColorS_Breathing.setValue(s);
                    this.ucColorL_Breathing.setValue(l);
                    this.slider_Saturation_Breathing.Value = s;
                    this.slider_Brightness_Breathing.Value = l;

                    int h_int = System.Convert.ToInt32(h);
                    this.TbHue_Breathing.Text = System.Convert.ToString(h_int);
                    this.ucColorPicker_Breathing.ColorWheelSlider.Value = h_int;
                }
                else if (which_effect == 3) // Wave
                {
                    // Wave branch. It is reached for ID 3, so ID 2 (Color cycle) between Breathing
                    // and Wave gets no colour update here.
                    this.ucColorPicker_Wave.RGBtoHSL(nR, nG, nB, ref h, ref s, ref l);
                    this.ucColorH_Wave.setValue(h);
                    this.ucColorS_Wave.setValue(s);
                    this.ucColorL_Wave.setValue(l);
                    this.slider_Saturation_Wave.Value = s;
                    this.slider_Brightness_Wave.Value = l;

                    int h_int = System.Convert.ToInt32(h);
                    this.TbHue_Wave.Text = System.Convert.ToString(h_int);
                    this.ucColorPicker_Wave.ColorWheelSlider.Value = h_int;
                }
                else if (which_effect == 5) // Comet
                {
                    // Comet branch for ID 5. ID 4 (Wave plane) is skipped, as with ID 2.
                    this.ucColorPicker_Comet.RGBtoHSL(nR, nG, nB, ref h, ref s, ref l);
                    this.ucColorH_Comet.setValue(h);
                    this.ucColorS_Comet.setValue(s);
                    this.ucColorL_Comet.setValue(l);
                    this.slider_Saturation_Comet.Value = s;
                    this.slider_Brightness_Comet.Value = l;

                    int h_int = System.Convert.ToInt32(h);
                    this.TbHue_Comet.Text = System.Convert.ToString(h_int);
                    this.ucColorPicker_Comet.ColorWheelSlider.Value = h_int;
                }
                else if (which_effect == 6) // Glowing yo-yo
                {
                    // Glowing yo-yo branch for ID 6, with the same conversion and write order.
                    this.ucColorPicker_GlowingYoyo.RGBtoHSL(nR, nG, nB, ref h, ref s, ref l);
                    this.ucColorH_GlowingYoyo.setValue(h);
                    this.ucColorS_GlowingYoyo.setValue(s);
                    this.ucColorL_GlowingYoyo.setValue(l);
                    this.slider_Saturation_GlowingYoyo.Value = s;
                    this.slider_Brightness_GlowingYoyo.Value = l;

                    int h_int = System.Convert.ToInt32(h);
                    this.TbHue_GlowingYoyo.Text = System.Convert.ToString(h_int);
                    this.ucColorPicker_GlowingYoyo.ColorWheelSlider.Value = h_int;
                }
                else if (which_effect == 7) // Cross
                {
                    // Cross branch for ID 7.
                    this.ucColorPicker_Cross.RGBtoHSL(nR, nG, nB, ref h, ref s, ref l);
                    this.ucColorH_Cross.setValue(h);
                    this.ucColorS_Cross.setValue(s);
                    this.ucColorL_Cross.setValue(l);
                    this.slider_Saturation_Cross.Value = s;
                    this.slider_Brightness_Cross.Value = l;

                    int h_int = System.Convert.ToInt32(h);
                    this.TbHue_Cross.Text = System.Convert.ToString(h_int);
                    this.ucColorPicker_Cross.ColorWheelSlider.Value = h_int;
                }
                else if (which_effect == 8) // Starry night
                {
                    // Starry night branch for ID 8, the highest ID handled.
                    this.ucColorPicker_StarryNight.RGBtoHSL(nR, nG, nB, ref h, ref s, ref l);
                    this.ucColorH_StarryNight.setValue(h);
                    this.ucColorS_StarryNight.setValue(s);
                    this.ucColorL_StarryNight.setValue(l);
                    this.slider_Saturation_StarryNight.Value = s;
                    this.slider_Brightness_StarryNight.Value = l;

                    int h_int = System.Convert.ToInt32(h);
                    this.TbHue_StarryNight.Text = System.Convert.ToString(h_int);
                    this.ucColorPicker_StarryNight.ColorWheelSlider.Value = h_int;
                }
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, as in the other conversion methods.
                OutputDebugString("[ELVAVEL BALTEUS][CE_SetHSLParamsFromRGB] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// The reverse of SetHSLParamsFromRGB. It turns H, S and L into RGB through the current
        /// effect's picker, fills the R, G and B boxes, writes the given H, S and L back into their
        /// boxes, and sets the hue text. Unlike the RGB-to-HSL direction, it does not touch the
        /// saturation or brightness sliders or the colour wheel. The same effect IDs are handled,
        /// and 2, 4 and unknown IDs change nothing.
        /// </summary>
        private void SetRGBParamsFromHSL(double dH, double dS, double dL)
        {
            try
            {
                // Declared once outside the branches, since only one branch can run.
                int h_int;
                // As in SetHSLParamsFromRGB, a null SelectedValue throws inside the try, and the
                // exception is logged with no control changed.
                int which_effect = EffectNameToID(lvEffect.SelectedValue.ToString());
                if (which_effect == 0) // Static
                {
                    // HSLtoRGB returns a ColorElements whose R, G and B are read below.
                    ColorElements templeteRGB = this.ucColorPicker_Static.HSLtoRGB(dH, dS, dL);
                    // Each channel goes through Convert.ToInt32, so a fractional channel such as
                    // 127.5 becomes 128 (ties go to the even number) before it reaches the box.
                    this.ucColorR_Static.setValue(System.Convert.ToInt32(templeteRGB.R));
                    this.ucColorG_Static.setValue(System.Convert.ToInt32(templeteRGB.G));
                    this.ucColorB_Static.setValue(System.Convert.ToInt32(templeteRGB.B));

                    // The incoming H, S and L are written back unchanged, so the boxes show
                    // exactly what was passed in and not a value rounded through RGB.
                    this.ucColorH_Static.setValue(dH);
                    this.ucColorS_Static.setValue(dS);
                    this.ucColorL_Static.setValue(dL);

                    // Only the hue text is refreshed here. The colour wheel value is not set in
                    // this direction.
                    h_int = System.Convert.ToInt32(dH);
                    this.TbHue_Static.Text = System.Convert.ToString(h_int);
                }
                else if (which_effect == 1) // Breathing
                {
                    // Breathing uses the same steps as Static, through its own picker.
                    ColorElements templeteRGB = this.ucColorPicker_Breathing.HSLtoRGB(dH, dS, dL);
                    this.ucColorR_Breathing.setValue(System.Convert.ToInt32(templeteRGB.R));
                    this.ucColorG_Breathing.setValue(System.Convert.ToInt32(templeteRGB.G));
                    this.ucColorB_Breathing.setValue(System.Convert.ToInt32(templeteRGB.B));

                    this.ucColorH_Breathing.setValue(dH);
                    this.ucColorS_Breathing.setValue(dS);
                    this.ucColorL_Breathing.setValue(dL);

                    h_int = System.Convert.ToInt32(dH);
                    this.TbHue_Breathing.Text = System.Convert.ToString(h_int);
                }
                else if (which_effect == 3) // Wave
                {
                    // Wave branch for ID 3. IDs 2 and 4 have no branch, so those effects' RGB
                    // boxes stay as they were.
                    ColorElements templeteRGB = this.ucColorPicker_Wave.HSLtoRGB(dH, dS, dL);
                    this.ucColorR_Wave.setValue(System.Convert.ToInt32(templeteRGB.R));
                    this.ucColorG_Wave.setValue(System.Convert.ToInt32(templeteRGB.G));
                    this.ucColorB_Wave.setValue(System.Convert.ToInt32(templeteRGB.B));

                    this.ucColorH_Wave.setValue(dH);
                    this.ucColorS_Wave.setValue(dS);
                    this.ucColorL_Wave.setValue(dL);

                    h_int = System.Convert.ToInt32(dH);
                    this.TbHue_Wave.Text = System.Convert.ToString(h_int);
                }
                else if (which_effect == 5) // Comet
                {
                    // Comet branch for ID 5.
                    ColorElements templeteRGB = this.ucColorPicker_Comet.HSLtoRGB(dH, dS, dL);
                    this.ucColorR_Comet.setValue(System.Convert.ToInt32(templeteRGB.R));
                    this.ucColorG_Comet.setValue(System.Convert.ToInt32(templeteRGB.G));
                    this.ucColorB_Comet.setValue(System.Convert.ToInt32(templeteRGB.B));

                    this.ucColorH_Comet.setValue(dH);
                    this.ucColorS_Comet.setValue(dS);
                    this.ucColorL_Comet.setValue(dL);

                    h_int = System.Convert.ToInt32(dH);
                    this.TbHue_Comet.Text = System.Convert.ToString(h_int);
                }
                else if (which_effect == 6) // Glowing yo-yo
                {
                    // Glowing yo-yo branch for ID 6.
                    ColorElements templeteRGB = this.ucColorPicker_GlowingYoyo.HSLtoRGB(dH, dS, dL);
                    this.ucColorR_GlowingYoyo.setValue(System.Convert.ToInt32(templeteRGB.R));
                    this.ucColorG_GlowingYoyo.setValue(System.Convert.ToInt32(templeteRGB.G));
                    this.ucColorB_GlowingYoyo.setValue(System.Convert.ToInt32(templeteRGB.B));

                    this.ucColorH_GlowingYoyo.setValue(dH);
                    this.ucColorS_GlowingYoyo.setValue(dS);
                    this.ucColorL_GlowingYoyo.setValue(dL);

                    h_int = System.Convert.ToInt32(dH);
                    this.TbHue_GlowingYoyo.Text = System.Convert.ToString(h_int);
                }
                else if (which_effect == 7) // Cross
                {
                    // Cross branch for ID 7.
                    ColorElements templeteRGB = this.ucColorPicker_Cross.HSLtoRGB(dH, dS, dL);
                    this.ucColorR_Cross.setValue(System.Convert.ToInt32(templeteRGB.R));
                    this.ucColorG_Cross.setValue(System.Convert.ToInt32(templeteRGB.G));
                    this.ucColorB_Cross.setValue(System.Convert.ToInt32(templeteRGB.B));

                    this.ucColorH_Cross.setValue(dH);
                    this.ucColorS_Cross.setValue(dS);
                    this.ucColorL_Cross.setValue(dL);

                    h_int = System.Convert.ToInt32(dH);
                    this.TbHue_Cross.Text = System.Convert.ToString(h_int);
                }
                else if (which_effect == 8) // Starry night
                {
                    // Starry night branch for ID 8.
                    ColorElements templeteRGB = this.ucColorPicker_StarryNight.HSLtoRGB(dH, dS, dL);
                    this.ucColorR_StarryNight.setValue(System.Convert.ToInt32(templeteRGB.R));
                    this.ucColorG_StarryNight.setValue(System.Convert.ToInt32(templeteRGB.G));
                    this.ucColorB_StarryNight.setValue(System.Convert.ToInt32(templeteRGB.B));

                    this.ucColorH_StarryNight.setValue(dH);
                    this.ucColorS_StarryNight.setValue(dS);
                    this.ucColorL_StarryNight.setValue(dL);

                    h_int = System.Convert.ToInt32(dH);
                    this.TbHue_StarryNight.Text = System.Convert.ToString(h_int);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown.
                OutputDebugString("[ELVAVEL BALTEUS][CE_SetRGBParamsFromHSL] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Shared Checked handler for the brightness radio buttons of all nine effects. It enables
        /// saving and stores level 0 to 4 (for the 0, 25, 50, 75 and 100 buttons) in the settings
        /// entry at the effect list's selected index. Which effect's buttons it reads depends on
        /// that entry's iWhichEffect, not on which button raised the event.
        /// </summary>
        private void LEDBrightness_Checked(object sender, RoutedEventArgs e)
        {
            // BtnSave can still be null if a Checked event fires while the control is being built,
            // so the check comes before it is used.
            if (BtnSave != null)
                BtnSave.IsEnabled = true;

            // With nothing selected SelectedIndex is -1, which cannot index m_settings, so the
            // handler stops here after enabling Save.
            if (lvEffect.SelectedIndex < 0)
                return;

            // m_settings is indexed by list position and must have an entry for every index the
            // effect list can select.
            if (this.m_settings[lvEffect.SelectedIndex].iWhichEffect == 0) // Static
            {
                // For Static, if none of the 0–75 buttons is checked, the final else sets level 4
                // even when the 100 button is not checked either.
                if (RBtnBrightness_0_Static.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 0;
                else if (RBtnBrightness_25_Static.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 1;
                else if (RBtnBrightness_50_Static.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 2;
                else if (RBtnBrightness_75_Static.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 3;
                else
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 4;
            }
            else if (m_settings[lvEffect.SelectedIndex].iWhichEffect == 1) // Breathing
            {
                // For Breathing and every effect after it, the 100 button is tested explicitly, so
                // if no button in the group is checked, iBrightness keeps its old value.
                if (this.RBtnBrightness_0_Breathing.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 0;
                else if (this.RBtnBrightness_25_Breathing.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 1;
                else if (this.RBtnBrightness_50_Breathing.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 2;
                else if (this.RBtnBrightness_75_Breathing.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 3;
                else if (this.RBtnBrightness_100_Breathing.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 4;
            }
            else if (m_settings[lvEffect.SelectedIndex].iWhichEffect == 2) // Color cycle
            {
                // Color cycle (ID 2) has brightness buttons, though the colour conversion methods
                // have no branch for it.
                if (this.RBtnBrightness_0_ColorCycle.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 0;
                else if (this.RBtnBrightness_25_ColorCycle.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 1;
                else if (this.RBtnBrightness_50_ColorCycle.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 2;
                else if (this.RBtnBrightness_75_ColorCycle.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 3;
                else if (this.RBtnBrightness_100_ColorCycle.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 4;
            }
            else if (m_settings[lvEffect.SelectedIndex].iWhichEffect == 3) // Wave
            {
                // Wave group: 0, 25, 50, 75 and 100 map to levels 0 to 4.
                if (this.RBtnBrightness_0_Wave.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 0;
                else if (this.RBtnBrightness_25_Wave.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 1;
                else if (this.RBtnBrightness_50_Wave.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 2;
                else if (this.RBtnBrightness_75_Wave.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 3;
                else if (this.RBtnBrightness_100_Wave.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 4;
            }
            else if (m_settings[lvEffect.SelectedIndex].iWhichEffect == 4) // Wave plane
            {
                // Wave plane (ID 4) is handled here, unlike in the colour conversion methods.
                if (this.RBtnBrightness_0_WavePlane.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 0;
                else if (this.RBtnBrightness_25_WavePlane.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 1;
                else if (this.RBtnBrightness_50_WavePlane.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 2;
                else if (this.RBtnBrightness_75_WavePlane.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 3;
                else if (this.RBtnBrightness_100_WavePlane.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 4;
            }
            else if (m_settings[lvEffect.SelectedIndex].iWhichEffect == 5) // Comet
            {
                // Comet group, with the same five-way mapping and no default.
                if (this.RBtnBrightness_0_Comet.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 0;
                else if (this.RBtnBrightness_25_Comet.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 1;
                else if (this.RBtnBrightness_50_Comet.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 2;
                else if (this.RBtnBrightness_75_Comet.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 3;
                else if (this.RBtnBrightness_100_Comet.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 4;
            }
            else if (m_settings[lvEffect.SelectedIndex].iWhichEffect == 6) // Glowing yo-yo
            {
                // Glowing yo-yo group, the same mapping.
                if (this.RBtnBrightness_0_GlowingYoyo.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 0;
                else if (this.RBtnBrightness_25_GlowingYoyo.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 1;
                else if (this.RBtnBrightness_50_GlowingYoyo.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 2;
                else if (this.RBtnBrightness_75_GlowingYoyo.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 3;
                else if (this.RBtnBrightness_100_GlowingYoyo.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 4;
            }
            else if (m_settings[lvEffect.SelectedIndex].iWhichEffect == 7) // Cross
            {
                // Cross group, the same mapping.
                if (this.RBtnBrightness_0_Cross.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 0;
                else if (this.RBtnBrightness_25_Cross.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 1;
                else if (this.RBtnBrightness_50_Cross.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 2;
                else if (this.RBtnBrightness_75_Cross.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 3;
                else if (this.RBtnBrightness_100_Cross.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 4;
            }
            else if (m_settings[lvEffect.SelectedIndex].iWhichEffect == 8) // Starry night
            {
                // Starry night is the last ID (8). For any other iWhichEffect no branch matches,
                // and only the Save button is changed.
                if (this.RBtnBrightness_0_StarryNight.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 0;
                else if (this.RBtnBrightness_25_StarryNight.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 1;
                else if (this.RBtnBrightness_50_StarryNight.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 2;
                else if (this.RBtnBrightness_75_StarryNight.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 3;
                else if (this.RBtnBrightness_100_StarryNight.IsChecked == true)
                    this.m_settings[lvEffect.SelectedIndex].iBrightness = 4;
            }
        }
    }
}
