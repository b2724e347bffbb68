/*
 * Keeps an effect's colour shown in both RGB and HSL form and writes the picked colour into that
 * effect's stored settings, for the Static and Breathing panels. Two converters sit at the centre:
 * SetHSLParamsFromRGB fills the H/S/L fields, the saturation and brightness sliders and the hue
 * box from an RGB triple. SetRGBParamsFromHSL fills the R/G/B and H/S/L fields from an HSL triple.
 * Picker mouse handlers read the sliders, write RGB into the per-index arrays and m_settings, then
 * call SetHSLParamsFromRGB. Slider handlers go the other way through SetRGBParamsFromHSL, but only
 * while their own mouse-down flag is set. The flags m_bUsingPicker and bDoNotTriggerTextChange are
 * shared with OnTextChanged_Static and change how it validates typed RGB.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.Primitives;

namespace ZALDENIX
{
    public partial class Customize_Effect : UserControl
    {

        #region "Set Color from H,S,L or R,G,B value and make visible active pr not"
        /// <summary>
        /// Converts one RGB triple to HSL and pushes it into the panel of each effect whose
        /// localized name appears in the selected list entry's text. Every check is a separate if,
        /// not else-if, so an entry whose text contains two names updates both panels. The ref
        /// outputs dH, dS and dL are reused from one block to the next but are overwritten by each
        /// RGBtoHSL call before they are read.
        /// </summary>
        private void SetHSLParamsFromRGB(int nR, int nG, int nB)
        {
            try
            {
                double dH = 0, dS = 0, dL = 0;
                int iHueToColor;

                // The panel is chosen by a substring match against the name in the current UI
                // language, not by SelectedIndex as the picker handlers do. If SelectedValue is
                // null, ToString throws and the catch below logs it.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Static")))
                {
                    // The flag on the R field stays raised while the H/S/L fields and sliders are
                    // rewritten. OnTextChanged_Static reads it to return early instead of rolling
                    // back to the last accepted colour.
                    this.ucColorR_Static.bDoNotTriggerTextChange = true;
                    ucColorPicker_Static.RGBtoHSL((double)nR, (double)nG, (double)nB, ref dH, ref dS, ref dL);
                    ucColorH_Static.setValue(dH);
                    ucColorS_Static.setValue(dS);
                    ucColorL_Static.setValue(dL);

                    // Setting the sliders here raises slider_S_ValueChanged and
                    // slider_B_ValueChanged, but they recompute only while their mouse-down flag
                    // is set, so this write does not loop back into SetRGBParamsFromHSL.
                    this.slider_S.Value = dS;
                    this.slider_B.Value = dL;
                    // Convert.ToInt32 on a double rounds to the nearest integer with ties to even.
                    // A hue of 120.5 shows as 120, and 121.5 shows as 122.
                    iHueToColor = Convert.ToInt32(dH);
                    TbStaticHue.Text = Convert.ToString(iHueToColor);
                    this.ucColorR_Static.bDoNotTriggerTextChange = false;
                }

                // Same steps as the Static block, using the Breathing controls and the Breathing
                // saturation and brightness sliders.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Breathing")))
                {
                    this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    ucColorPicker_Breathing.RGBtoHSL((double)nR, (double)nG, (double)nB, ref dH, ref dS, ref dL);
                    ucColorH_Breathing.setValue(dH);
                    ucColorS_Breathing.setValue(dS);
                    ucColorL_Breathing.setValue(dL);
                    slider_Saturation_Breathing.Value = dS;
                    slider_Brighness_Breathing.Value = dL;
                    iHueToColor = Convert.ToInt32(dH);
                    TbBreathingHue.Text = Convert.ToString(iHueToColor);
                    this.ucColorR_Breathing.bDoNotTriggerTextChange = false;
                }
                // Same steps for the Reactive panel.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Reactive")))
                {
                    this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                    ucColorPicker_Reactive.RGBtoHSL((double)nR, (double)nG, (double)nB, ref dH, ref dS, ref dL);
                    ucColorH_Reactive.setValue(dH);
                    ucColorS_Reactive.setValue(dS);
                    ucColorL_Reactive.setValue(dL);

                    slider_Saturation_Reactive.Value = dS;
                    slider_Brighness_Reactive.Value = dL;
                    iHueToColor = Convert.ToInt32(dH);
                    TbReactiveHue.Text = Convert.ToString(iHueToColor);
                    this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
                }
                // Same steps for the Wave panel.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Wave")))
                {
                    this.ucColorR_Wave.bDoNotTriggerTextChange = true;
                    ucColorPicker_Wave.RGBtoHSL((double)nR, (double)nG, (double)nB, ref dH, ref dS, ref dL);
                    ucColorH_Wave.setValue(dH);
                    ucColorS_Wave.setValue(dS);
                    ucColorL_Wave.setValue(dL);

                    slider_Saturation_Wave.Value = dS;
                    slider_Brighness_Wave.Value = dL;
                    iHueToColor = Convert.ToInt32(dH);
                    TbWaveHue.Text = Convert.ToString(iHueToColor);
                    this.ucColorR_Wave.bDoNotTriggerTextChange = false;
                }
                // Same steps for the Ripple panel.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Ripple")))
                {
                    this.ucColorR_Ripple.bDoNotTriggerTextChange = true;
                    ucColorPicker_Ripple.RGBtoHSL((double)nR, (double)nG, (double)nB, ref dH, ref dS, ref dL);
                    ucColorH_Ripple.setValue(dH);
                    ucColorS_Ripple.setValue(dS);
                    ucColorL_Ripple.setValue(dL);

                    slider_Saturation_Ripple.Value = dS;
                    slider_Brighness_Ripple.Value = dL;
                    iHueToColor = Convert.ToInt32(dH);
                    TbRippleHue.Text = Convert.ToString(iHueToColor);
                    this.ucColorR_Ripple.bDoNotTriggerTextChange = false;
                }
                // Same steps for the Starry Night panel; the match uses the two-word localized
                // name.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Starry Night")))
                {
                    this.ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                    ucColorPicker_StarryNight.RGBtoHSL((double)nR, (double)nG, (double)nB, ref dH, ref dS, ref dL);
                    ucColorH_StarryNight.setValue(dH);
                    ucColorS_StarryNight.setValue(dS);
                    ucColorL_StarryNight.setValue(dL);

                    slider_Saturation_StarryNight.Value = dS;
                    slider_Brighness_StarryNight.Value = dL;
                    iHueToColor = Convert.ToInt32(dH);
                    TbStarryNightHue.Text = Convert.ToString(iHueToColor);
                    this.ucColorR_StarryNight.bDoNotTriggerTextChange = false;
                }
                // Same steps for the Quicksand panel.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Quicksand")))
                {
                    this.ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                    ucColorPicker_Quicksand.RGBtoHSL((double)nR, (double)nG, (double)nB, ref dH, ref dS, ref dL);
                    ucColorH_Quicksand.setValue(dH);
                    ucColorS_Quicksand.setValue(dS);
                    ucColorL_Quicksand.setValue(dL);

                    slider_Saturation_Quicksand.Value = dS;
                    slider_Brighness_Quicksand.Value = dL;
                    iHueToColor = Convert.ToInt32(dH);
                    TbQuicksandHue.Text = Convert.ToString(iHueToColor);
                    this.ucColorR_Quicksand.bDoNotTriggerTextChange = false;
                }
                // Same steps for the Current panel.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Current")))
                {
                    this.ucColorR_Current.bDoNotTriggerTextChange = true;
                    ucColorPicker_Current.RGBtoHSL((double)nR, (double)nG, (double)nB, ref dH, ref dS, ref dL);
                    ucColorH_Current.setValue(dH);
                    ucColorS_Current.setValue(dS);
                    ucColorL_Current.setValue(dL);

                    slider_Saturation_Current.Value = dS;
                    slider_Brighness_Current.Value = dL;
                    iHueToColor = Convert.ToInt32(dH);
                    TbCurrentHue.Text = Convert.ToString(iHueToColor);
                    this.ucColorR_Current.bDoNotTriggerTextChange = false;
                }
                // Same steps for the Rain Drop panel.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Rain Drop")))
                {
                    this.ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                    ucColorPicker_RainDrop.RGBtoHSL((double)nR, (double)nG, (double)nB, ref dH, ref dS, ref dL);
                    ucColorH_RainDrop.setValue(dH);
                    ucColorS_RainDrop.setValue(dS);
                    ucColorL_RainDrop.setValue(dL);

                    slider_Saturation_RainDrop.Value = dS;
                    slider_Brighness_RainDrop.Value = dL;
                    iHueToColor = Convert.ToInt32(dH);
                    TbRainDropHue.Text = Convert.ToString(iHueToColor);
                    this.ucColorR_RainDrop.bDoNotTriggerTextChange = false;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a null selection or a missing localized string, is only
                // written to the debug output. Panels already updated before the failure keep
                // their new values.
                OutputDebugString("[Bribetor][SetHSLParamsFromRGB] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Inverse of SetHSLParamsFromRGB. It computes RGB from the given HSL with the matching
        /// panel's picker and writes both triples into that panel's fields. It does not touch the
        /// sliders, because its callers already pass the slider values in as dS and dL.
        /// </summary>
        private void SetRGBParamsFromHSL(double dH, double dS, double dL)
        {
            try
            {
                int iHueToColor;

                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Static")))
                {
                    // The conversion runs before the suppression flag is raised; only the field
                    // writes below are wrapped by it.
                    ColorElements rgbResult = ucColorPicker_Static.HSLtoRGB(dH, dS, dL);
                    this.ucColorR_Static.bDoNotTriggerTextChange = true;
                    // RGB components come back as doubles and are rounded to whole numbers with
                    // Convert.ToInt32, ties to even. H, S and L are stored unrounded, exactly as
                    // passed in.
                    ucColorR_Static.setValue(Convert.ToInt32(rgbResult.R));
                    ucColorG_Static.setValue(Convert.ToInt32(rgbResult.G));
                    ucColorB_Static.setValue(Convert.ToInt32(rgbResult.B));
                    ucColorH_Static.setValue(dH);
                    ucColorS_Static.setValue(dS);
                    ucColorL_Static.setValue(dL);
                    iHueToColor = Convert.ToInt32(dH);
                    TbStaticHue.Text = Convert.ToString(iHueToColor);
                    this.ucColorR_Static.bDoNotTriggerTextChange = false;
                }

                // Same steps for the Breathing panel.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Breathing")))
                {
                    ColorElements rgbResult = ucColorPicker_Breathing.HSLtoRGB(dH, dS, dL);
                    this.ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    ucColorR_Breathing.setValue(Convert.ToInt32(rgbResult.R));
                    ucColorG_Breathing.setValue(Convert.ToInt32(rgbResult.G));
                    ucColorB_Breathing.setValue(Convert.ToInt32(rgbResult.B));
                    ucColorH_Breathing.setValue(dH);
                    ucColorS_Breathing.setValue(dS);
                    ucColorL_Breathing.setValue(dL);
                    iHueToColor = Convert.ToInt32(dH);
                    TbBreathingHue.Text = Convert.ToString(iHueToColor);
                    this.ucColorR_Breathing.bDoNotTriggerTextChange = false;
                }
                // Same steps for the Reactive panel.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Reactive")))
                {
                    ColorElements rgbResult = ucColorPicker_Reactive.HSLtoRGB(dH, dS, dL);
                    this.ucColorR_Reactive.bDoNotTriggerTextChange = true;
                    ucColorR_Reactive.setValue(Convert.ToInt32(rgbResult.R));
                    ucColorG_Reactive.setValue(Convert.ToInt32(rgbResult.G));
                    ucColorB_Reactive.setValue(Convert.ToInt32(rgbResult.B));
                    ucColorH_Reactive.setValue(dH);
                    ucColorS_Reactive.setValue(dS);
                    ucColorL_Reactive.setValue(dL);
                    iHueToColor = Convert.ToInt32(dH);
                    TbReactiveHue.Text = Convert.ToString(iHueToColor);
                    this.ucColorR_Reactive.bDoNotTriggerTextChange = false;
                }
                // Same steps for the Wave panel.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Wave")))
                {
                    ColorElements rgbResult = ucColorPicker_Wave.HSLtoRGB(dH, dS, dL);
                    this.ucColorR_Wave.bDoNotTriggerTextChange = true;
                    ucColorR_Wave.setValue(Convert.ToInt32(rgbResult.R));
                    ucColorG_Wave.setValue(Convert.ToInt32(rgbResult.G));
                    ucColorB_Wave.setValue(Convert.ToInt32(rgbResult.B));
                    ucColorH_Wave.setValue(dH);
                    ucColorS_Wave.setValue(dS);
                    ucColorL_Wave.setValue(dL);
                    iHueToColor = Convert.ToInt32(dH);
                    TbWaveHue.Text = Convert.ToString(iHueToColor);
                    this.ucColorR_Wave.bDoNotTriggerTextChange = false;
                }
                // Same steps for the Ripple panel.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Ripple")))
                {
                    ColorElements rgbResult = ucColorPicker_Ripple.HSLtoRGB(dH, dS, dL);
                    this.ucColorR_Ripple.bDoNotTriggerTextChange = true;
                    ucColorR_Ripple.setValue(Convert.ToInt32(rgbResult.R));
                    ucColorG_Ripple.setValue(Convert.ToInt32(rgbResult.G));
                    ucColorB_Ripple.setValue(Convert.ToInt32(rgbResult.B));
                    ucColorH_Ripple.setValue(dH);
                    ucColorS_Ripple.setValue(dS);
                    ucColorL_Ripple.setValue(dL);
                    iHueToColor = Convert.ToInt32(dH);
                    TbRippleHue.Text = Convert.ToString(iHueToColor);
                    this.ucColorR_Ripple.bDoNotTriggerTextChange = false;
                }
                // Same steps for the Starry Night panel.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Starry Night")))
                {
                    ColorElements rgbResult = ucColorPicker_StarryNight.HSLtoRGB(dH, dS, dL);
                    this.ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                    ucColorR_StarryNight.setValue(Convert.ToInt32(rgbResult.R));
                    ucColorG_StarryNight.setValue(Convert.ToInt32(rgbResult.G));
                    ucColorB_StarryNight.setValue(Convert.ToInt32(rgbResult.B));
                    ucColorH_StarryNight.setValue(dH);
                    ucColorS_StarryNight.setValue(dS);
                    ucColorL_StarryNight.setValue(dL);
                    iHueToColor = Convert.ToInt32(dH);
                    TbStarryNightHue.Text = Convert.ToString(iHueToColor);
                    this.ucColorR_StarryNight.bDoNotTriggerTextChange = false;
                }
                // Same steps for the Quicksand panel.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Quicksand")))
                {
                    ColorElements rgbResult = ucColorPicker_Quicksand.HSLtoRGB(dH, dS, dL);
                    this.ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                    ucColorR_Quicksand.setValue(Convert.ToInt32(rgbResult.R));
                    ucColorG_Quicksand.setValue(Convert.ToInt32(rgbResult.G));
                    ucColorB_Quicksand.setValue(Convert.ToInt32(rgbResult.B));
                    ucColorH_Quicksand.setValue(dH);
                    ucColorS_Quicksand.setValue(dS);
                    ucColorL_Quicksand.setValue(dL);
                    iHueToColor = Convert.ToInt32(dH);
                    TbQuicksandHue.Text = Convert.ToString(iHueToColor);
                    this.ucColorR_Quicksand.bDoNotTriggerTextChange = false;
                }
                // Same steps for the Current panel.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Current")))
                {
                    ColorElements rgbResult = ucColorPicker_Current.HSLtoRGB(dH, dS, dL);
                    this.ucColorR_Current.bDoNotTriggerTextChange = true;
                    ucColorR_Current.setValue(Convert.ToInt32(rgbResult.R));
                    ucColorG_Current.setValue(Convert.ToInt32(rgbResult.G));
                    ucColorB_Current.setValue(Convert.ToInt32(rgbResult.B));
                    ucColorH_Current.setValue(dH);
                    ucColorS_Current.setValue(dS);
                    ucColorL_Current.setValue(dL);
                    iHueToColor = Convert.ToInt32(dH);
                    TbCurrentHue.Text = Convert.ToString(iHueToColor);
                    this.ucColorR_Current.bDoNotTriggerTextChange = false;
                }
                // Same steps for the Rain Drop panel.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Rain Drop")))
                {
                    ColorElements rgbResult = ucColorPicker_RainDrop.HSLtoRGB(dH, dS, dL);
                    this.ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                    ucColorR_RainDrop.setValue(Convert.ToInt32(rgbResult.R));
                    ucColorG_RainDrop.setValue(Convert.ToInt32(rgbResult.G));
                    ucColorB_RainDrop.setValue(Convert.ToInt32(rgbResult.B));
                    ucColorH_RainDrop.setValue(dH);
                    ucColorS_RainDrop.setValue(dS);
                    ucColorL_RainDrop.setValue(dL);
                    iHueToColor = Convert.ToInt32(dH);
                    TbRainDropHue.Text = Convert.ToString(iHueToColor);
                    this.ucColorR_RainDrop.bDoNotTriggerTextChange = false;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Bribetor][SetRGBParamsFromHSL] Exception: " + ex.Message.ToString());
            }
        }
        #endregion        

        #region "Customize_Effect_Static"
        /// <summary>
        /// Runs on a press in the Static colour picker. It takes the picker's colour at the current
        /// saturation and brightness, stores it as the effect's colour, and then refreshes the HSL
        /// side.
        /// </summary>
        private void OnMouseLeftButtonDown_Static(object sender, MouseButtonEventArgs e)
        {
            try
            {
                GradientSlider();
                // While m_bUsingPicker is true, OnTextChanged_Static skips its negative-value and
                // range rollback, so the RGB writes below are not replaced by the last typed
                // colour.
                this.m_bUsingPicker = true;
                // The per-effect arrays are indexed by list position. This relies on
                // m_colorPicker, m_colorR/G/B and m_settings being in the same order as lvEffect's
                // items.
                int index = lvEffect.SelectedIndex;
                ColorElements rgbResult = m_colorPicker[index].HSLtoRGB(slider_S.Value, slider_B.Value);
                m_colorR[index].setValue(Convert.ToInt32(rgbResult.R));
                m_colorG[index].setValue(Convert.ToInt32(rgbResult.G));
                m_colorB[index].setValue(Convert.ToInt32(rgbResult.B));
                // The rounded RGB is written straight into the effect's settings here, instead of
                // going through the last-good values that OnTextChanged_Static uses.
                m_settings[index].iColor[0] = Convert.ToInt32(rgbResult.R);
                m_settings[index].iColor[1] = Convert.ToInt32(rgbResult.G);
                m_settings[index].iColor[2] = Convert.ToInt32(rgbResult.B);
                SetMultiStaticColor();
                // Called last, so the H/S/L fields and sliders are derived from the same rounded
                // RGB that was saved, not from the unrounded picker result.
                SetHSLParamsFromRGB(Convert.ToInt32(rgbResult.R), Convert.ToInt32(rgbResult.G), Convert.ToInt32(rgbResult.B));
                this.m_bUsingPicker = false;
                // Any picker change marks the settings as unsaved.
                this.btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[ZALDENIX][Customize_Effect][OnMouseLeftButtonDown_Static] Exception: " + ex.Message.ToString());
            }
        }
        
        /// <summary>
        /// Same update as the press handler but runs for each move while dragging; moves with the
        /// left button up return at once. It does not call GradientSlider.
        /// </summary>
        private void OnPreviewMouseMove_Static(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton != MouseButtonState.Pressed)
                    return;

                this.m_bUsingPicker = true;
                int index = lvEffect.SelectedIndex;
                ColorElements rgbResult = m_colorPicker[index].HSLtoRGB(slider_S.Value, slider_B.Value);
                m_colorR[index].setValue(Convert.ToInt32(rgbResult.R));
                m_colorG[index].setValue(Convert.ToInt32(rgbResult.G));
                m_colorB[index].setValue(Convert.ToInt32(rgbResult.B));
                m_settings[index].iColor[0] = Convert.ToInt32(rgbResult.R);
                m_settings[index].iColor[1] = Convert.ToInt32(rgbResult.G);
                m_settings[index].iColor[2] = Convert.ToInt32(rgbResult.B);
                SetMultiStaticColor();
                SetHSLParamsFromRGB(Convert.ToInt32(rgbResult.R), Convert.ToInt32(rgbResult.G), Convert.ToInt32(rgbResult.B));
                this.m_bUsingPicker = false;
                this.btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[ZALDENIX][Customize_Effect][OnPreviewMouseMove_Static] Exception: " + ex.Message.ToString());
            }
        }

        private void OnClick_Static(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs when the Static RGB text changes. It validates typed values against the last
        /// accepted colour, stores the accepted colour in the effect's settings, and applies it.
        /// </summary>
        private void OnTextChanged_Static(object Sender, TextChangedEventArgs e)
        {
            try
            {
                GradientSlider();

                // Validation and rollback apply only to typing; picker-driven writes set
                // m_bUsingPicker and skip this block.
                if (!this.m_bUsingPicker)
                {
                    // If any component reads below zero, all three are restored from the last
                    // accepted colour, not just the bad one.
                    if (ucColorR_Static.getValue() < 0 || ucColorG_Static.getValue() < 0 || ucColorB_Static.getValue() < 0)
                    {
                        ucColorR_Static.setValue(m_iLastColorR_Static);
                        ucColorG_Static.setValue(m_iLastColorG_Static);
                        ucColorB_Static.setValue(m_iLastColorB_Static);
                    }

                    
                    // The RGB is converted to a position on the picker. The colour is accepted
                    // only if that position's Y is within the triangle's height; otherwise it
                    // counts as out of range.
                    if (ucColorPicker_Static.RGBtoHSL((double)ucColorR_Static.getValue(), (double)ucColorG_Static.getValue(), (double)ucColorB_Static.getValue()).Y <= ucColorPicker_Static.TriangleGrid.Height)
                    {
                        m_iLastColorR_Static = ucColorR_Static.getValue();
                        m_iLastColorG_Static = ucColorG_Static.getValue();
                        m_iLastColorB_Static = ucColorB_Static.getValue();
                    }
                    else
                    {
                        // During SetHSLParamsFromRGB or SetRGBParamsFromHSL the flag is set. An
                        // out-of-range colour then ends the handler here, with no rollback, no
                        // settings write, no SetMultiStaticColor and no save-button change.
                        if (ucColorR_Static.bDoNotTriggerTextChange)
                        {
                            return;
                        }
                        // Typed input that maps outside the triangle is replaced by the last
                        // accepted RGB.
                        ucColorR_Static.setValue(m_iLastColorR_Static);
                        ucColorG_Static.setValue(m_iLastColorG_Static);
                        ucColorB_Static.setValue(m_iLastColorB_Static);
                    }
                }

                // m_bStaticColor is set by the slider handlers. Only after that does typing store
                // a colour, and the stored colour is the last accepted triple, not the raw field
                // values.
                if (this.m_bStaticColor)
                {
                    int index = lvEffect.SelectedIndex;
                    m_settings[index].iColor[0] = Convert.ToInt32(m_iLastColorR_Static);
                    m_settings[index].iColor[1] = Convert.ToInt32(m_iLastColorG_Static);
                    m_settings[index].iColor[2] = Convert.ToInt32(m_iLastColorB_Static);
                }
                // Called even when the colour was rolled back or not stored, so the applied colour
                // follows the current settings.
                SetMultiStaticColor();

                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[ZALDENIX][Customize_Effect][OnTextChanged_Static] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Releasing the saturation slider clears the drag flag, so value changes made by code stop
        /// recomputing RGB.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.m_sliderS_LMouseDown = false;
        }

        /// <summary>
        /// The flag is set on the preview event, before the slider processes the press, so the
        /// value change from the same click already counts as user-driven.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.m_sliderS_LMouseDown = true;
        }

        /// <summary>
        /// Any saturation change, from code or the user, clears the shared picker flag on Lighting
        /// and marks the Static colour as chosen. RGB is recomputed only while the user is
        /// dragging.
        /// </summary>
        private void slider_S_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Lighting.getInstance().m_bColorPicker = false;
            this.m_bStaticColor = true;
            if (this.m_sliderS_LMouseDown)
            {
                GradientSlider();
                double dHue;
                // The hue comes from the H field's text. If that text is not a number, the handler
                // stops and RGB is left unchanged.
                if (!double.TryParse(ucColorH_Static.tbColor.Text, out dHue))
                    return;
                // SetRGBParamsFromHSL updates the Static fields only if the selected entry's text
                // contains the localized "Static" name.
                SetRGBParamsFromHSL(dHue, slider_S.Value, slider_B.Value);
                int iHueToColor = Convert.ToInt32(dHue);
                TbStaticHue.Text = Convert.ToString(iHueToColor);
                // Equal R, G and B mean a grey with no hue, for example saturation at its minimum.
                // The picker is disabled and its marker hidden, because a hue choice would have no
                // effect.
                if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                {
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    ucColorPicker_Static.IsEnabled = true;
                    ucColorPicker_Static.CircleRGB.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Clears the brightness drag flag.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.m_sliderB_LMouseDown = false;
        }

        /// <summary>
        /// Marks the start of a user drag on the brightness slider.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.m_sliderB_LMouseDown = true;
        }

        /// <summary>
        /// Same pattern as the saturation handler, for brightness. It does not call GradientSlider
        /// and adds a check for the brightness extremes.
        /// </summary>
        private void slider_B_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Lighting.getInstance().m_bColorPicker = false;
            this.m_bStaticColor = true;
            if (this.m_sliderB_LMouseDown)
            {
                double dHue;
                if (!double.TryParse(ucColorH_Static.tbColor.Text, out dHue))
                    return;
                SetRGBParamsFromHSL(dHue, slider_S.Value, slider_B.Value);
                int iHueToColor = Convert.ToInt32(dHue);
                TbStaticHue.Text = Convert.ToString(iHueToColor);
                // At the brightness extremes HSL yields pure white (255,255,255) or black (0,0,0),
                // where saturation has no effect. The saturation slider, the picker and its marker
                // are then all disabled.
                if (ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255 || ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0)
                {
                    slider_S.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    // Away from the extremes the saturation slider is enabled again. The picker
                    // stays disabled if the colour is still grey.
                    slider_S.IsEnabled = true;
                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        ucColorPicker_Static.IsEnabled = false;
                        ucColorPicker_Static.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Static.IsEnabled = true;
                        ucColorPicker_Static.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
        }
        /// <summary>
        /// Maps the checked brightness radio button to the stored brightness byte of the selected
        /// effect. The 0% level is written as 0x00; the other levels use the Brightness_*
        /// constants.
        /// </summary>
        private void StaticBrightness_Checked(object sender, RoutedEventArgs e)
        {
            // The save button is enabled before the checks, so it turns on even if no button is
            // checked.
            btnSave.IsEnabled = true;
            // The checks run in order without else. If more than one button reads as checked, the
            // last one checked in this order decides the stored value.
            if (RBtnStaticBrightness_0.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = 0x00;
            }

            if (RBtnStaticBrightness_25.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_25;
            }

            if (RBtnStaticBrightness_50.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_50;
            }

            if (RBtnStaticBrightness_75.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_75;
            }

            if (RBtnStaticBrightness_100.IsChecked == true)
            {
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_100;
            }
        }
        #endregion

        #region "Customize_Effect_Breathing"
        /// <summary>
        /// Picker press for the Breathing panel. It works like the Static one, but reads the
        /// Breathing sliders and sets m_bBreathingColor instead. It does not call GradientSlider or
        /// SetMultiStaticColor, so it only stores the colour and refreshes the fields.
        /// </summary>
        private void OnMouseLeftButtonDown_Breathing(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Raised around the writes in the same way as in the Static handler.
                // OnTextChanged_Static checks this flag, so it also guards against that handler's
                // rollback.
                this.m_bUsingPicker = true;
                this.m_bBreathingColor = true;
                int index = lvEffect.SelectedIndex;
                ColorElements rgbResult = m_colorPicker[index].HSLtoRGB(slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);
                m_colorR[index].setValue(Convert.ToInt32(rgbResult.R));
                m_colorG[index].setValue(Convert.ToInt32(rgbResult.G));
                m_colorB[index].setValue(Convert.ToInt32(rgbResult.B));
                m_settings[index].iColor[0] = Convert.ToInt32(rgbResult.R);
                m_settings[index].iColor[1] = Convert.ToInt32(rgbResult.G);
                m_settings[index].iColor[2] = Convert.ToInt32(rgbResult.B);
                // Refreshes the Breathing H/S/L fields and sliders from the rounded RGB that was
                // stored, not from the unrounded picker result.
                SetHSLParamsFromRGB(Convert.ToInt32(rgbResult.R), Convert.ToInt32(rgbResult.G), Convert.ToInt32(rgbResult.B));
                this.m_bUsingPicker = false;
                this.btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[ZALDENIX][Customize_Effect][OnMouseLeftButtonDown_Breathing] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Drag version of the Breathing press handler. It repeats the update on each move while
        /// the left button is held and returns at once otherwise.
        /// </summary>
        private void OnPreviewMouseMove_Breathing(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton != MouseButtonState.Pressed)
                    return;

                this.m_bUsingPicker = true;
                // Marks the Breathing colour as chosen on every drag step, just as the press does.
                this.m_bBreathingColor = true;
                int index = lvEffect.SelectedIndex;
                ColorElements rgbResult = m_colorPicker[index].HSLtoRGB(slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);
                m_colorR[index].setValue(Convert.ToInt32(rgbResult.R));
                m_colorG[index].setValue(Convert.ToInt32(rgbResult.G));
                m_colorB[index].setValue(Convert.ToInt32(rgbResult.B));
                m_settings[index].iColor[0] = Convert.ToInt32(rgbResult.R);
                m_settings[index].iColor[1] = Convert.ToInt32(rgbResult.G);
                m_settings[index].iColor[2] = Convert.ToInt32(rgbResult.B);
                SetHSLParamsFromRGB(Convert.ToInt32(rgbResult.R), Convert.ToInt32(rgbResult.G), Convert.ToInt32(rgbResult.B));
                this.m_bUsingPicker = false;
                this.btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[ZALDENIX][Customize_Effect][OnPreviewMouseMove_Breathing] Exception: " + ex.Message.ToString());
            }
        }
        
        private void OnClick_Breathing(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
