/*
 * Fills the lighting page's effect controls, either with fixed defaults tied to the current
 * MainPage profile or with values read from the profile INI, and routes the preset or customize
 * choice. Choice is the entry point: its preset option runs LoadProfile. LoadProfile first calls
 * LoadDefaultColorPicker with no effect selected, so the Static, Breathing, ColorCycle and Wave
 * controls all get that profile's defaults. It then reads the saved effect, lightness, speed and
 * direction and overwrites only the controls of that saved effect. Colour writes are bracketed by
 * raising bDoNotTriggerTextChange on the ucColor controls, and are followed by SetHSLParamsFromRGB
 * and GradientSlider with the same RGB. Breathing and wave colours also go into the shared
 * m_setting arrays, and m_bLoadProfile is set true after a completed load and on the customize
 * paths.
 */
using System;

namespace PRIVALIO
{
    public partial class Lighting : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Writes hard-coded default colours, brightness, speed and direction into every effect's
        /// controls except the one whose index equals iSelectedEffect, using the colour set of the
        /// current MainPage profile. It returns nothing and reports failure only through the debug
        /// log in the catch below.
        /// </summary>
        public void LoadDefaultColorPicker(int iSelectedEffect)
        {
            try
            {
                // Only the Colorful, Force, Vortex and Macro profiles have a case. Any other
                // profile index falls through the switch and leaves every control as it was.
                switch (MainPage.getInstance().iProfileIndex)
                {
                    case (int)EProfileIndex.Colorful:
                        // Only the Colorful case raises m_bColorPicker here. LoadProfile raises it
                        // itself before calling this method, so on that path the flag is true for
                        // every profile.
                        m_bColorPicker = true;
                        // Each of the four blocks in a case is skipped only for the effect passed
                        // in. The blocks run in the order Static, Breathing, ColorCycle, Wave, and
                        // each one selects its effect in cbEffect. That leaves cbEffect on Wave
                        // afterwards, or on ColorCycle when iSelectedEffect is Wave.
                        if (iSelectedEffect != (int)EEffectKind.Static)
                        {
                            // The effect is selected in cbEffect before its controls are written,
                            // and this order is repeated in every block of every case.
                            this.cbEffect.SelectedIndex = (int)EEffectKind.Static;
                            RBtnStaticBrightness_100.IsChecked = true;
                            // The flag is raised on the R control only, and it stays raised until
                            // GradientSlider has run. The G, B, H, S and L writes below therefore
                            // all happen while it is set.
                            this.ucColorR_Static.bDoNotTriggerTextChange = true;
                            this.ucColorR_Static.setValue(255);
                            this.ucColorG_Static.setValue(0);
                            this.ucColorB_Static.setValue(0);
                            // The H, S and L values are the HSL form of the RGB just written. Pure
                            // red (255, 0, 0) has hue 0, saturation 1 and lightness (1 + 0) / 2 =
                            // 0.5, and the hue text box and both sliders get the same numbers.
                            this.ucColorH_Static.setValue(0);
                            this.ucColorS_Static.setValue(1);
                            this.ucColorL_Static.setValue(0.5);
                            TbStaticHue.Text = Convert.ToString(0);
                            slider_S.Value = 1;
                            slider_B.Value = 0.5;
                            // The same RGB triple is handed to SetHSLParamsFromRGB, and
                            // GradientSlider then redraws from the resulting state. Both calls
                            // come after every control value is in place.
                            this.SetHSLParamsFromRGB(Convert.ToInt32(255), Convert.ToInt32(0), Convert.ToInt32(0));
                            this.GradientSlider();
                            this.ucColorR_Static.bDoNotTriggerTextChange = false;
                        }
                        // The Breathing defaults select the single-colour mode, the medium
                        // duration and full brightness.
                        if (iSelectedEffect != (int)EEffectKind.Breathing)
                        {
                            this.cbEffect.SelectedIndex = (int)EEffectKind.Breathing;
                            this.RbtnSingle_Breathing.IsChecked = true;
                            this.RbtnSpeedMedium_DURATION_Breathing.IsChecked = true;
                            this.RBtnBreathingBrightness_100.IsChecked = true;
                            this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            this.ucColorR_Breathing.setValue(255);
                            this.ucColorG_Breathing.setValue(0);
                            this.ucColorB_Breathing.setValue(0);
                            this.ucColorH_Breathing.setValue(0);
                            this.ucColorS_Breathing.setValue(1);
                            this.ucColorL_Breathing.setValue(0.5);
                            TbBreathingHue.Text = Convert.ToString(0);
                            // Of the default colours, only the breathing single colour is also
                            // copied into m_setting. The static and wave defaults live only in
                            // their controls.
                            this.m_setting.BreathingColor_Single[0] = 255;
                            this.m_setting.BreathingColor_Single[1] = 0;
                            this.m_setting.BreathingColor_Single[2] = 0;
                            slider_Saturation_Breathing.Value = 1;
                            slider_Brighness_Breathing.Value = 0.5;
                            this.SetHSLParamsFromRGB(Convert.ToInt32(255), Convert.ToInt32(0), Convert.ToInt32(0));
                            this.GradientSlider();
                            this.ucColorR_Breathing.bDoNotTriggerTextChange = false;
                            
                        }
                        // ColorCycle has no colour controls, so its defaults are full brightness
                        // and medium speed only.
                        if (iSelectedEffect != (int)EEffectKind.ColorCycle)
                        {
                            this.cbEffect.SelectedIndex = (int)EEffectKind.ColorCycle;
                            this.RBtnColorCycleBrightness_100.IsChecked = true;
                            this.RbtnSpeedMedium_ColorCycle.IsChecked = true;
                        }
                        // The Wave defaults reset iWaveSelectedPattern to the static pattern and
                        // choose full brightness, medium speed and the right direction before
                        // writing the colour.
                        if (iSelectedEffect != (int)EEffectKind.Wave)
                        {
                            this.cbEffect.SelectedIndex = (int)EEffectKind.Wave;
                            iWaveSelectedPattern = (int)ESelectedPattern.Static;
                            this.RBtnWaveBrightness_100.IsChecked = true;
                            this.RbtnSpeedMedium_Wave.IsChecked = true;
                            this.RbtnDiractionRight_Wave.IsChecked = true;
                            this.ucColorR_Wave.bDoNotTriggerTextChange = true;
                            this.ucColorR_Wave.setValue(255);
                            this.ucColorG_Wave.setValue(0);
                            this.ucColorB_Wave.setValue(0);
                            this.ucColorH_Wave.setValue(0);
                            this.ucColorS_Wave.setValue(1);
                            this.ucColorL_Wave.setValue(0.5);
                            TbWaveHue.Text = Convert.ToString(0);
                            slider_Saturation_Wave.Value = 1;
                            slider_Brighness_Wave.Value = 0.5;
                            this.SetHSLParamsFromRGB(Convert.ToInt32(255), Convert.ToInt32(0), Convert.ToInt32(0));
                            this.GradientSlider();
                            this.ucColorR_Wave.bDoNotTriggerTextChange = false;
                        }
                        break;
                    // The Force profile uses the same steps with magenta. For (255, 0, 255), max
                    // and min are 1 and 0, so lightness is 0.5 and saturation is 1. The hue is 60
                    // × ((R − G) / (max − min) + 4) = 60 × 5 = 300, which matches the hue text and
                    // the H control.
                    case (int)EProfileIndex.Force:
                        if (iSelectedEffect != (int)EEffectKind.Static)
                        {
                            this.cbEffect.SelectedIndex = (int)EEffectKind.Static;
                            RBtnStaticBrightness_100.IsChecked = true;
                            this.ucColorR_Static.bDoNotTriggerTextChange = true;
                            this.ucColorR_Static.setValue(255);
                            this.ucColorG_Static.setValue(0);
                            this.ucColorB_Static.setValue(255);
                            this.ucColorH_Static.setValue(300);
                            this.ucColorS_Static.setValue(1);
                            this.ucColorL_Static.setValue(0.5);
                            TbStaticHue.Text = Convert.ToString(300);
                            slider_S.Value = 1;
                            slider_B.Value = 0.5;
                            this.SetHSLParamsFromRGB(Convert.ToInt32(255), Convert.ToInt32(0), Convert.ToInt32(255));
                            this.GradientSlider();
                            this.ucColorR_Static.bDoNotTriggerTextChange = false;
                        }
                        if (iSelectedEffect != (int)EEffectKind.Breathing)
                        {
                            this.cbEffect.SelectedIndex = (int)EEffectKind.Breathing;
                            this.RbtnSingle_Breathing.IsChecked = true;
                            this.RBtnBreathingBrightness_100.IsChecked = true;
                            this.RbtnSpeedMedium_DURATION_Breathing.IsChecked = true;
                            this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            this.ucColorR_Breathing.setValue(255);
                            this.ucColorG_Breathing.setValue(0);
                            this.ucColorB_Breathing.setValue(255);
                            this.ucColorH_Breathing.setValue(300);
                            this.ucColorS_Breathing.setValue(1);
                            this.ucColorL_Breathing.setValue(0.5);
                            TbBreathingHue.Text = Convert.ToString(300);
                            this.m_setting.BreathingColor_Single[0] = 255;
                            this.m_setting.BreathingColor_Single[1] = 0;
                            this.m_setting.BreathingColor_Single[2] = 255;
                            slider_Saturation_Breathing.Value = 1;
                            slider_Brighness_Breathing.Value = 0.5;
                            this.SetHSLParamsFromRGB(Convert.ToInt32(255), Convert.ToInt32(0), Convert.ToInt32(255));
                            this.GradientSlider();
                            this.ucColorR_Breathing.bDoNotTriggerTextChange = false;
                            
                        }
                        if (iSelectedEffect != (int)EEffectKind.ColorCycle)
                        {
                            this.cbEffect.SelectedIndex = (int)EEffectKind.ColorCycle;
                            this.RBtnColorCycleBrightness_100.IsChecked = true;
                            this.RbtnSpeedMedium_ColorCycle.IsChecked = true;
                        }
                        if (iSelectedEffect != (int)EEffectKind.Wave)
                        {
                            this.cbEffect.SelectedIndex = (int)EEffectKind.Wave;
                            iWaveSelectedPattern = (int)ESelectedPattern.Static;
                            this.RBtnWaveBrightness_100.IsChecked = true;
                            this.RbtnSpeedMedium_Wave.IsChecked = true;
                            this.RbtnDiractionRight_Wave.IsChecked = true;
                            this.ucColorR_Wave.bDoNotTriggerTextChange = true;
                            this.ucColorR_Wave.setValue(255);
                            this.ucColorG_Wave.setValue(0);
                            this.ucColorB_Wave.setValue(255);
                            this.ucColorH_Wave.setValue(300);
                            this.ucColorS_Wave.setValue(1);
                            this.ucColorL_Wave.setValue(0.5);
                            TbWaveHue.Text = Convert.ToString(300);
                            slider_Saturation_Wave.Value = 1;
                            slider_Brighness_Wave.Value = 0.5;
                            this.SetHSLParamsFromRGB(Convert.ToInt32(255), Convert.ToInt32(0), Convert.ToInt32(255));
                            this.GradientSlider();
                            this.ucColorR_Wave.bDoNotTriggerTextChange = false;
                        }
                        break;
                    // The Vortex profile uses (209, 80, 0). Here max = 209/255 ≈ 0.82 and min = 0,
                    // so lightness ≈ 0.41. Because lightness is under 0.5, saturation = (max −
                    // min) / (max + min) = 1. The hue is 60 × (80 / 209) ≈ 23.
                    case (int)EProfileIndex.Vortex:
                        if (iSelectedEffect != (int)EEffectKind.Static)
                        {
                            this.cbEffect.SelectedIndex = (int)EEffectKind.Static;
                            RBtnStaticBrightness_100.IsChecked = true;
                            this.ucColorR_Static.bDoNotTriggerTextChange = true;
                            this.ucColorR_Static.setValue(209);
                            this.ucColorG_Static.setValue(80);
                            this.ucColorB_Static.setValue(0);
                            this.ucColorH_Static.setValue(23);
                            this.ucColorS_Static.setValue(1);
                            this.ucColorL_Static.setValue(0.41);
                            TbStaticHue.Text = Convert.ToString(23);
                            slider_S.Value = 1;
                            // The brightness slider takes the computed lightness 0.41 rather than
                            // 0.5, so the slider agrees with the HSL controls for this colour.
                            slider_B.Value = 0.41;
                            this.SetHSLParamsFromRGB(Convert.ToInt32(209), Convert.ToInt32(80), Convert.ToInt32(0));
                            this.GradientSlider();
                            this.ucColorR_Static.bDoNotTriggerTextChange = false;
                        }
                        if (iSelectedEffect != (int)EEffectKind.Breathing)
                        {
                            this.cbEffect.SelectedIndex = (int)EEffectKind.Breathing;
                            this.RbtnSingle_Breathing.IsChecked = true;
                            this.RBtnBreathingBrightness_100.IsChecked = true;
                            this.RbtnSpeedMedium_DURATION_Breathing.IsChecked = true;
                            this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            this.ucColorR_Breathing.setValue(209);
                            this.ucColorG_Breathing.setValue(80);
                            this.ucColorB_Breathing.setValue(0);
                            this.ucColorH_Breathing.setValue(23);
                            this.ucColorS_Breathing.setValue(1);
                            this.ucColorL_Breathing.setValue(0.41);
                            TbBreathingHue.Text = Convert.ToString(23);
                            this.m_setting.BreathingColor_Single[0] = 209;
                            this.m_setting.BreathingColor_Single[1] = 80;
                            this.m_setting.BreathingColor_Single[2] = 0;
                            slider_Saturation_Breathing.Value = 1;
                            slider_Brighness_Breathing.Value = 0.41;
                            this.SetHSLParamsFromRGB(Convert.ToInt32(209), Convert.ToInt32(80), Convert.ToInt32(0));
                            this.GradientSlider();
                            this.ucColorR_Breathing.bDoNotTriggerTextChange = false;
                            
                        }
                        if (iSelectedEffect != (int)EEffectKind.ColorCycle)
                        {
                            this.cbEffect.SelectedIndex = (int)EEffectKind.ColorCycle;
                            this.RBtnColorCycleBrightness_100.IsChecked = true;
                            this.RbtnSpeedMedium_ColorCycle.IsChecked = true;
                        }
                        if (iSelectedEffect != (int)EEffectKind.Wave)
                        {
                            this.cbEffect.SelectedIndex = (int)EEffectKind.Wave;
                            iWaveSelectedPattern = (int)ESelectedPattern.Static;
                            this.RBtnWaveBrightness_100.IsChecked = true;
                            this.RbtnSpeedMedium_Wave.IsChecked = true;
                            this.RbtnDiractionRight_Wave.IsChecked = true;
                            this.ucColorR_Wave.bDoNotTriggerTextChange = true;
                            this.ucColorR_Wave.setValue(209);
                            this.ucColorG_Wave.setValue(80);
                            this.ucColorB_Wave.setValue(0);
                            this.ucColorH_Wave.setValue(23);
                            this.ucColorS_Wave.setValue(1);
                            this.ucColorL_Wave.setValue(0.41);
                            TbWaveHue.Text = Convert.ToString(23);
                            slider_Saturation_Wave.Value = 1;
                            slider_Brighness_Wave.Value = 0.41;
                            this.SetHSLParamsFromRGB(Convert.ToInt32(209), Convert.ToInt32(80), Convert.ToInt32(0));
                            this.GradientSlider();
                            this.ucColorR_Wave.bDoNotTriggerTextChange = false;
                        }
                        break;
                    // The Macro profile uses pure green (0, 255, 0). That gives hue 60 × ((B − R)
                    // / (max − min) + 2) = 120, saturation 1 and lightness 0.5.
                    case (int)EProfileIndex.Macro:
                        if (iSelectedEffect != (int)EEffectKind.Static)
                        {
                            this.cbEffect.SelectedIndex = (int)EEffectKind.Static;
                            RBtnStaticBrightness_100.IsChecked = true;
                            this.ucColorR_Static.bDoNotTriggerTextChange = true;
                            this.ucColorR_Static.setValue(0);
                            this.ucColorG_Static.setValue(255);
                            this.ucColorB_Static.setValue(0);
                            this.ucColorH_Static.setValue(120);
                            this.ucColorS_Static.setValue(1);
                            this.ucColorL_Static.setValue(0.5);
                            TbStaticHue.Text = Convert.ToString(120);
                            slider_S.Value = 1;
                            slider_B.Value = 0.5;
                            this.SetHSLParamsFromRGB(Convert.ToInt32(0), Convert.ToInt32(255), Convert.ToInt32(0));
                            this.GradientSlider();
                            this.ucColorR_Static.bDoNotTriggerTextChange = false;
                        }
                        if (iSelectedEffect != (int)EEffectKind.Breathing)
                        {
                            this.cbEffect.SelectedIndex = (int)EEffectKind.Breathing;
                            this.RbtnSingle_Breathing.IsChecked = true;
                            this.RBtnBreathingBrightness_100.IsChecked = true;
                            this.RbtnSpeedMedium_DURATION_Breathing.IsChecked = true;
                            this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            this.ucColorR_Breathing.setValue(0);
                            this.ucColorG_Breathing.setValue(255);
                            this.ucColorB_Breathing.setValue(0);
                            this.ucColorH_Breathing.setValue(120);
                            this.ucColorS_Breathing.setValue(1);
                            this.ucColorL_Breathing.setValue(0.5);
                            TbBreathingHue.Text = Convert.ToString(120);
                            this.m_setting.BreathingColor_Single[0] = 0;
                            this.m_setting.BreathingColor_Single[1] = 255;
                            this.m_setting.BreathingColor_Single[2] = 0;
                            slider_Saturation_Breathing.Value = 1;
                            slider_Brighness_Breathing.Value = 0.5;
                            this.SetHSLParamsFromRGB(Convert.ToInt32(0), Convert.ToInt32(255), Convert.ToInt32(0));
                            this.GradientSlider();
                            this.ucColorR_Breathing.bDoNotTriggerTextChange = false;
                            
                        }
                        if (iSelectedEffect != (int)EEffectKind.ColorCycle)
                        {
                            this.cbEffect.SelectedIndex = (int)EEffectKind.ColorCycle;
                            this.RBtnColorCycleBrightness_100.IsChecked = true;
                            this.RbtnSpeedMedium_ColorCycle.IsChecked = true;
                        }
                        if (iSelectedEffect != (int)EEffectKind.Wave)
                        {
                            this.cbEffect.SelectedIndex = (int)EEffectKind.Wave;
                            iWaveSelectedPattern = (int)ESelectedPattern.Static;
                            // Only the Macro profile also switches the wave colour pattern
                            // combobox to the random-colour entry. The other profiles leave that
                            // combobox unchanged.
                            cbColorPattern_Wave.SelectedIndex = (int)EColorPattern.RandomColor;
                            this.RBtnWaveBrightness_100.IsChecked = true;
                            this.RbtnSpeedMedium_Wave.IsChecked = true;
                            this.RbtnDiractionRight_Wave.IsChecked = true;
                            this.ucColorR_Wave.bDoNotTriggerTextChange = true;
                            this.ucColorR_Wave.setValue(0);
                            this.ucColorG_Wave.setValue(255);
                            this.ucColorB_Wave.setValue(0);
                            this.ucColorH_Wave.setValue(120);
                            this.ucColorS_Wave.setValue(1);
                            this.ucColorL_Wave.setValue(0.5);
                            TbWaveHue.Text = Convert.ToString(120);
                            slider_Saturation_Wave.Value = 1;
                            slider_Brighness_Wave.Value = 0.5;
                            this.SetHSLParamsFromRGB(Convert.ToInt32(0), Convert.ToInt32(255), Convert.ToInt32(0));
                            this.GradientSlider();
                            this.ucColorR_Wave.bDoNotTriggerTextChange = false;
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                OutputDebugString("[PRIVALIO][LoadDefaultColorPicker] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Routes the user's choice. Preset loads the saved profile. Both switches the effect list
        /// to Customize and initialises the customize page. Customize initialises the customize
        /// page without changing the effect list. Any other value does nothing.
        /// </summary>
        public void Choice(int choose) {
            if (choose == (int)EChoosePread.Preset)
            {
                // LoadProfile sets m_bLoadProfile itself, and only when it finishes without an
                // exception.
                LoadProfile();
            }
            else if (choose == (int)EChoosePread.Both)
            {
                // The flag is raised before cbEffect changes. Any SelectionChanged handler on
                // cbEffect therefore runs with m_bLoadProfile already true.
                m_bLoadProfile = true;
                cbEffect.SelectedIndex = (int)EEffectKind.Customize;
                Customize_Effect.getInstance().Customize_init();
            }
            else if (choose == (int)EChoosePread.Customize)
            {
                // Unlike the Both branch, the current cbEffect selection is kept here. Only the
                // customize page is reinitialised.
                m_bLoadProfile = true;
                Customize_Effect.getInstance().Customize_init();
            }
        }
        /// <summary>
        /// Rebuilds the lighting controls from the INI profile in two passes. The first pass writes
        /// every effect's defaults for the current MainPage profile. The second pass applies the
        /// saved effect, so any control that the saved values do not match keeps its default. It
        /// has no try/catch, so parse or range errors from the INI values propagate to the caller.
        /// </summary>
        public void LoadProfile()
        {
            // Clearing the selection makes cbEffect.SelectedIndex read back as -1. The effect
            // kinds are used as item positions, which start at 0, so every block in
            // LoadDefaultColorPicker runs.
            this.cbEffect.SelectedIndex = -1;
            m_bColorPicker = true;
            // The defaults must be written before the INI values. Otherwise missing or unmatched
            // saved values would leave controls from the previously shown profile.
            this.LoadDefaultColorPicker(cbEffect.SelectedIndex);
            
            // default data start.
            EffectModeData[] eModeData = new EffectModeData[5];
            for (int i=0;i<5;i++)
            {
                eModeData[i] = new EffectModeData();
            }
            // default data end.
            int iSpeed = Convert.ToInt32(IniHelper.getInstance().getProfile("Lighting", "Speed"));
            int iLightness = Convert.ToInt32(IniHelper.getInstance().getProfile("Lighting", "Lightness"));
            int iDirection = Convert.ToInt32(IniHelper.getInstance().getProfile("Lighting", "Direction"));
            // The saved effect drives the switch through the value cbEffect reports back. A saved
            // effect with no case below changes nothing beyond the defaults.
            this.cbEffect.SelectedIndex = Convert.ToInt32(IniHelper.getInstance().getProfile("Lighting", "Effect"));
            switch (this.cbEffect.SelectedIndex)
            {
                case (int)EEffectKind.Static:
                    #region Static
                    // The saved static colour replaces the default one. The hue text box and the
                    // H/S/L controls are not written here.
                    int iColorR = Convert.ToInt32(IniHelper.getInstance().getProfile("Static", "colorR"));
                    int iColorG = Convert.ToInt32(IniHelper.getInstance().getProfile("Static", "colorG"));
                    int iColorB = Convert.ToInt32(IniHelper.getInstance().getProfile("Static", "colorB"));
                    // All three channel controls are flagged here, not only R, while the saved
                    // colour is written into them.
                    this.ucColorR_Static.bDoNotTriggerTextChange = true;
                    this.ucColorG_Static.bDoNotTriggerTextChange = true;
                    this.ucColorB_Static.bDoNotTriggerTextChange = true;
                    this.ucColorR_Static.setValue(iColorR);
                    this.ucColorG_Static.setValue(iColorG);
                    this.ucColorB_Static.setValue(iColorB);
                    // The HSL state is computed from the controls' text, so the values written by
                    // setValue are expected to show up as numeric text in tbColor.
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Static.tbColor.Text), Convert.ToInt32(ucColorG_Static.tbColor.Text), Convert.ToInt32(ucColorB_Static.tbColor.Text));
                    // The static colour picker also gets its own RGBtoHSL conversion. It uses the
                    // controls' getValue results cast to double.
                    ucColorPicker_Static.RGBtoHSL((double)(ucColorR_Static.getValue()), 
                        (double)(ucColorG_Static.getValue()),
                        (double)(ucColorB_Static.getValue()));
                    this.GradientSlider();
                    this.ucColorR_Static.bDoNotTriggerTextChange = false;
                    this.ucColorG_Static.bDoNotTriggerTextChange = false;
                    this.ucColorB_Static.bDoNotTriggerTextChange = false;
                    // The brightness checks are independent if statements with no else. A saved
                    // lightness that matches none of the five levels keeps the 100 % button
                    // checked by the defaults.
                    if (iLightness == (int)ELightLv.Lightness_0) this.RBtnStaticBrightness_0.IsChecked = true;
                    if (iLightness == (int)ELightLv.Lightness_25) this.RBtnStaticBrightness_25.IsChecked = true;
                    if (iLightness == (int)ELightLv.Lightness_50) this.RBtnStaticBrightness_50.IsChecked = true;
                    if (iLightness == (int)ELightLv.Lightness_75) this.RBtnStaticBrightness_75.IsChecked = true;
                    if (iLightness == (int)ELightLv.Lightness_100) this.RBtnStaticBrightness_100.IsChecked = true;
                    #endregion
                    break;
                case (int)EEffectKind.Breathing:
                    #region Breathing
                    // Both the single colour and the two double colours are read up front. Which
                    // set is shown depends on Single matching EBreathingType.Single.
                    int iSingle = Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "Single"));
                    int iBreathingR = Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "colorR"));
                    int iBreathingG = Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "colorG"));
                    int iBreathingB = Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "colorB"));
                    
                    int iDouble01_R = Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "Color_Double01_R"));
                    int iDouble01_G = Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "Color_Double01_G"));
                    int iDouble01_B = Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "Color_Double01_B"));
                    int iDouble02_R = Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "Color_Double02_R"));
                    int iDouble02_G = Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "Color_Double02_G"));
                    int iDouble02_B = Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "Color_Double02_B"));

                    this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    this.ucColorG_Breathing.bDoNotTriggerTextChange = true;
                    this.ucColorB_Breathing.bDoNotTriggerTextChange = true;
                    // Any Single value other than EBreathingType.Single, including 0 from a
                    // missing key, takes the double-colour path.
                    if (iSingle == (int)EBreathingType.Single)
                    {
                        this.RbtnSingle_Breathing.IsChecked = true;
                        this.ucColorR_Breathing.setValue(iBreathingR);
                        this.ucColorG_Breathing.setValue(iBreathingG);
                        this.ucColorB_Breathing.setValue(iBreathingB);

                        // m_setting keeps the single colour as R, G and B at indices 0, 1 and 2,
                        // the same layout as the defaults use.
                        this.m_setting.BreathingColor_Single[0] = iBreathingR;
                        this.m_setting.BreathingColor_Single[1] = iBreathingG;
                        this.m_setting.BreathingColor_Single[2] = iBreathingB;

                        // Convert.ToByte throws OverflowException for channels below 0 or above
                        // 255. Because LoadProfile has no catch, an out-of-range saved colour
                        // stops it before m_bLoadProfile is set.
                        this.RbtnSingleColor_Breathing.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(iBreathingR), Convert.ToByte(iBreathingG), Convert.ToByte(iBreathingB)));

                        // While single mode is active, the double-colour INI entries are
                        // overwritten with fixed colours (0, 0, 255) and (227, 170, 0). The next
                        // switch to double mode therefore starts from those colours, not from
                        // earlier ones.
                        IniHelper.getInstance().setProfile("Breathing", "Color_Double01_R", Convert.ToString(0));
                        IniHelper.getInstance().setProfile("Breathing", "Color_Double01_G", Convert.ToString(0));
                        IniHelper.getInstance().setProfile("Breathing", "Color_Double01_B", Convert.ToString(255));
                        IniHelper.getInstance().setProfile("Breathing", "Color_Double02_R", Convert.ToString(227));
                        IniHelper.getInstance().setProfile("Breathing", "Color_Double02_G", Convert.ToString(170));
                        IniHelper.getInstance().setProfile("Breathing", "Color_Double02_B", Convert.ToString(0));
                    }
                    else
                    {
                        // Double mode checks the first colour slot, so the channel controls show
                        // Double01. Double02 appears only on its button background.
                        this.RbtnDouble_Breathing.IsChecked = true;
                        this.RbtnDoubleColor01_Breathing.IsChecked = true;
                        this.ucColorR_Breathing.setValue(iDouble01_R);
                        this.ucColorG_Breathing.setValue(iDouble01_G);
                        this.ucColorB_Breathing.setValue(iDouble01_B);

                        // The text boxes are set explicitly, so the SetHSLParamsFromRGB call after
                        // this branch reads Double01 from tbColor.Text.
                        this.ucColorR_Breathing.tbColor.Text = Convert.ToString(iDouble01_R);
                        this.ucColorG_Breathing.tbColor.Text = Convert.ToString(iDouble01_G);
                        this.ucColorB_Breathing.tbColor.Text = Convert.ToString(iDouble01_B);

                        // Both double colours go into m_setting in R, G, B order, so the breathing
                        // settings hold both even though only the first is on screen.
                        this.m_setting.BreathingColor_Double01[0] = iDouble01_R;
                        this.m_setting.BreathingColor_Double01[1] = iDouble01_G;
                        this.m_setting.BreathingColor_Double01[2] = iDouble01_B;
                        this.m_setting.BreathingColor_Double02[0] = iDouble02_R;
                        this.m_setting.BreathingColor_Double02[1] = iDouble02_G;
                        this.m_setting.BreathingColor_Double02[2] = iDouble02_B;

                        this.RbtnDoubleColor01_Breathing.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(iDouble01_R), Convert.ToByte(iDouble01_G), Convert.ToByte(iDouble01_B)));
                        this.RbtnDoubleColor02_Breathing.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte(iDouble02_R), Convert.ToByte(iDouble02_G), Convert.ToByte(iDouble02_B)));

                        // Mirrors the single branch: the unused single-colour INI entries are
                        // reset to (0, 0, 255).
                        IniHelper.getInstance().setProfile("Breathing", "colorR", Convert.ToString(0));
                        IniHelper.getInstance().setProfile("Breathing", "colorG", Convert.ToString(0));
                        IniHelper.getInstance().setProfile("Breathing", "colorB", Convert.ToString(255));


                    }
                    // Whichever branch ran, the HSL state and slider gradient are rebuilt from the
                    // colour now in the channel text boxes. That is the single colour or Double01.
                    this.SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Breathing.tbColor.Text), Convert.ToInt32(ucColorG_Breathing.tbColor.Text), Convert.ToInt32(ucColorB_Breathing.tbColor.Text));
                    this.GradientSlider();
                    this.ucColorR_Breathing.bDoNotTriggerTextChange = false;
                    this.ucColorG_Breathing.bDoNotTriggerTextChange = false;
                    this.ucColorB_Breathing.bDoNotTriggerTextChange = false;
                    if (iLightness == (int)ELightLv.Lightness_0) this.RBtnBreathingBrightness_0.IsChecked = true;
                    if (iLightness == (int)ELightLv.Lightness_25) this.RBtnBreathingBrightness_25.IsChecked = true;
                    if (iLightness == (int)ELightLv.Lightness_50) this.RBtnBreathingBrightness_50.IsChecked = true;
                    if (iLightness == (int)ELightLv.Lightness_75) this.RBtnBreathingBrightness_75.IsChecked = true;
                    if (iLightness == (int)ELightLv.Lightness_100) this.RBtnBreathingBrightness_100.IsChecked = true;
                    // Breathing durations are stored as 45, 30 and 15 for long, medium and short.
                    // Any other number keeps the medium button from the defaults.
                    if (iSpeed == 45) this.RbtnSpeedLong_DURATION_Breathing.IsChecked = true;
                    if (iSpeed == 30) this.RbtnSpeedMedium_DURATION_Breathing.IsChecked = true;
                    if (iSpeed == 15) this.RbtnSpeedShort_DURATION_Breathing.IsChecked = true;
                    #endregion
                    break;
                case (int)EEffectKind.ColorCycle:
                    #region ColorCycle
                    // ColorCycle restores only brightness and speed, because it has no saved
                    // colour.
                    if (iLightness == (int)ELightLv.Lightness_0) this.RBtnColorCycleBrightness_0.IsChecked = true;
                    if (iLightness == (int)ELightLv.Lightness_25) this.RBtnColorCycleBrightness_25.IsChecked = true;
                    if (iLightness == (int)ELightLv.Lightness_50) this.RBtnColorCycleBrightness_50.IsChecked = true;
                    if (iLightness == (int)ELightLv.Lightness_75) this.RBtnColorCycleBrightness_75.IsChecked = true;
                    if (iLightness == (int)ELightLv.Lightness_100) this.RBtnColorCycleBrightness_100.IsChecked = true;
                    // ColorCycle's medium speed is stored as 32, not the 30 that Breathing uses.
                    // Saved speeds are compared against each effect's own set of numbers.
                    if (iSpeed == 45) this.RbtnSpeedSlow_ColorCycle.IsChecked = true;
                    if (iSpeed == 32) this.RbtnSpeedMedium_ColorCycle.IsChecked = true;
                    if (iSpeed == 15) this.RbtnSpeedFast_ColorCycle.IsChecked = true;
                    #endregion
                    break;
                case (int)EEffectKind.Wave:
                    #region Wave
                    // The wave split count and pattern index are kept in fields as well as passed
                    // on, so other code in the class can read them after the load.
                    iLoadProfile_PatternCount = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateCount"));
                    iLoadProfile_PatternIndex = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "PatternIndex"));
                    // Five split positions and five colours are always read, whatever the saved
                    // split count. Unused slots get whatever the INI holds, or 0 when a key is
                    // missing.
                    m_setting.SeparateLocation[0] = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation1"));
                    m_setting.SeparateLocation[1] = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation2"));
                    m_setting.SeparateLocation[2] = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation3"));
                    m_setting.SeparateLocation[3] = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation4"));
                    m_setting.SeparateLocation[4] = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation5"));

                    // SeparateColor is indexed [slot, channel], with channel 0, 1 and 2 for R, G
                    // and B. Slot 0 is the one shown in the channel controls below.
                    m_setting.SeparateColor[0, 0] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave", "Color01_R"));
                    m_setting.SeparateColor[0, 1] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave", "Color01_G"));
                    m_setting.SeparateColor[0, 2] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave", "Color01_B"));
                    m_setting.SeparateColor[1, 0] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave", "Color02_R"));
                    m_setting.SeparateColor[1, 1] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave", "Color02_G"));
                    m_setting.SeparateColor[1, 2] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave", "Color02_B"));
                    m_setting.SeparateColor[2, 0] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave", "Color03_R"));
                    m_setting.SeparateColor[2, 1] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave", "Color03_G"));
                    m_setting.SeparateColor[2, 2] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave", "Color03_B"));
                    m_setting.SeparateColor[3, 0] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave", "Color04_R"));
                    m_setting.SeparateColor[3, 1] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave", "Color04_G"));
                    m_setting.SeparateColor[3, 2] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave", "Color04_B"));
                    m_setting.SeparateColor[4, 0] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave", "Color05_R"));
                    m_setting.SeparateColor[4, 1] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave", "Color05_G"));
                    m_setting.SeparateColor[4, 2] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave", "Color05_B"));
                    this.ucColorR_Wave.bDoNotTriggerTextChange = true;
                    this.ucColorG_Wave.bDoNotTriggerTextChange = true;
                    this.ucColorB_Wave.bDoNotTriggerTextChange = true;
                    // Only the first wave colour is shown in the R, G and B controls. The HSL
                    // state and gradient are then derived from it through the text boxes, as in
                    // the other effects.
                    this.ucColorR_Wave.setValue(Convert.ToInt32(m_setting.SeparateColor[0, 0]));
                    this.ucColorG_Wave.setValue(Convert.ToInt32(m_setting.SeparateColor[0, 1]));
                    this.ucColorB_Wave.setValue(Convert.ToInt32(m_setting.SeparateColor[0, 2]));
                    this.SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Wave.tbColor.Text), Convert.ToInt32(ucColorG_Wave.tbColor.Text), Convert.ToInt32(ucColorB_Wave.tbColor.Text));
                    this.GradientSlider();
                    this.ucColorR_Wave.bDoNotTriggerTextChange = false;
                    this.ucColorG_Wave.bDoNotTriggerTextChange = false;
                    this.ucColorB_Wave.bDoNotTriggerTextChange = false;
                    // The saved split count and pattern index are passed on together with the
                    // effect index, after the first colour is already in the controls.
                    ColorPattern_LoadProfile(cbEffect.SelectedIndex, iLoadProfile_PatternCount, iLoadProfile_PatternIndex);

                    // A count of 0 selects the random-colour pattern. Any other count maps to
                    // count − 2: a count of 2 gives entry 0 and a count of 5 gives entry 3. A
                    // count of 1 would give −1, which clears the combobox selection.
                    if (iLoadProfile_PatternCount == 0)
                        this.cbColorPattern_Wave.SelectedIndex = (int)EColorPattern.RandomColor;
                    else
                        this.cbColorPattern_Wave.SelectedIndex = iLoadProfile_PatternCount - 2;
                    
                    if (iLightness == (int)ELightLv.Lightness_0) this.RBtnWaveBrightness_0.IsChecked = true;
                    if (iLightness == (int)ELightLv.Lightness_25) this.RBtnWaveBrightness_25.IsChecked = true;
                    if (iLightness == (int)ELightLv.Lightness_50) this.RBtnWaveBrightness_50.IsChecked = true;
                    if (iLightness == (int)ELightLv.Lightness_75) this.RBtnWaveBrightness_75.IsChecked = true;
                    if (iLightness == (int)ELightLv.Lightness_100) this.RBtnWaveBrightness_100.IsChecked = true;
                    // Wave speeds are stored as 80, 50 and 30 for slow, medium and fast. An
                    // unmatched value keeps the medium button from the defaults.
                    if (iSpeed == 80) this.RbtnSpeedSlow_Wave.IsChecked = true;
                    if (iSpeed == 50) this.RbtnSpeedMedium_Wave.IsChecked = true;
                    if (iSpeed == 30) this.RbtnSpeedFast_Wave.IsChecked = true;
                    // A saved direction that matches none of right, left or split keeps the
                    // right-direction button from the defaults.
                    if (iDirection == (int)ELightDiraction.Dir_Right) this.RbtnDiractionRight_Wave.IsChecked = true;
                    if (iDirection == (int)ELightDiraction.Dir_Left) this.RbtnDiractionLeft_Wave.IsChecked = true;
                    if (iDirection == (int)ELightDiraction.Dir_Split) this.RbtnDiractionSplit_Wave.IsChecked = true;
                    #endregion
                    break;
            }
            // This line is reached only when no INI value threw, so the flag marks a completed
            // load.
            m_bLoadProfile = true;
        }

    }
}
