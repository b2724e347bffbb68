/*
 * Keeps the RGB and HSL views of an effect's colour in step on the effect customization panel and
 * writes the chosen colour into that effect's m_settings entry. Picker clicks and drags ask the
 * selected effect's picker for an RGB value, push it into the R/G/B controls and m_settings, then
 * call SetHSLParamsFromRGB to refresh hue, saturation and lightness. The Static saturation and
 * brightness sliders go the other way through SetRGBParamsFromHSL. Two flags stop feedback loops:
 * m_bUsingPicker makes OnTextChanged_Static skip its range checks while a picker handler writes
 * values, and each panel's bDoNotTriggerTextChange on its R control is raised around the HSL
 * writes. The two Set methods pick a panel by matching lvEffect's selected text against localized
 * effect names, while the handlers index arrays by lvEffect.SelectedIndex, so both must point at
 * the same effect.
 */
using System;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media.Media3D;
using System.Windows.Media.TextFormatting;
namespace X801
{
    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Converts an RGB triple to HSL and writes it into the panel of whichever effect is
        /// selected: the H/S/L controls, that panel's saturation and brightness sliders, and the
        /// whole-number hue text box. It is called by the picker handlers after they have already
        /// written R/G/B, so only the HSL side changes here.
        /// </summary>
        private void SetHSLParamsFromRGB(int nR, int nG, int nB)
        {
            try
            {
                // The three outputs start at zero because C# requires ref arguments to be
                // definitely assigned before the call; RGBtoHSL overwrites them.
                double dH = 0, dS = 0, dL = 0;
                int intH;
                // A panel is chosen when the selected item's text contains the localized name for
                // the current language. If nothing is selected, SelectedValue is null, ToString
                // throws, and the catch below only logs it.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Static")))
                {
                    // Raised before any control is touched. While it is set, OnTextChanged_Static
                    // returns early instead of reverting an out-of-triangle colour. If a call
                    // inside the block throws, control jumps to the catch and the flag stays true.
                    ucColorR_Static.bDoNotTriggerTextChange = true;
                    ucColorPicker_Static.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                    ucColorH_Static.setValue(dH);
                    ucColorS_Static.setValue(dS);
                    ucColorL_Static.setValue(dL);
                    // Writing slider values raises their ValueChanged events. The slider handlers
                    // only recompute RGB while their mouse-down flag is set, so this write does
                    // not feed back into SetRGBParamsFromHSL.
                    slider_S.Value = dS;
                    slider_B.Value = dL;
                    // Convert.ToInt32 rounds halves to even, so a hue of 120.5 shows as 120 and
                    // 121.5 as 122.
                    intH = Convert.ToInt32(dH);
                    TbStaticHue.Text = Convert.ToString(intH);
                    ucColorR_Static.bDoNotTriggerTextChange = false;
                }
                // Each test is a separate if, not else-if, so every panel whose localized name
                // appears in the selected text is updated in one call.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Breathing")))
                {
                    ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    ucColorPicker_Breathing.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                    ucColorH_Breathing.setValue(dH);
                    ucColorS_Breathing.setValue(dS);
                    ucColorL_Breathing.setValue(dL);
                    slider_Saturation_Breathing.Value = dS;
                    slider_Brighness_Breathing.Value = dL;
                    intH = Convert.ToInt32(dH);
                    TbBreathingHue.Text = Convert.ToString(intH);
                    ucColorR_Breathing.bDoNotTriggerTextChange = false;
                }
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Reactive")))
                {
                    ucColorR_Reactive.bDoNotTriggerTextChange = true;
                    ucColorPicker_Reactive.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                    ucColorH_Reactive.setValue(dH);
                    ucColorS_Reactive.setValue(dS);
                    ucColorL_Reactive.setValue(dL);
                    slider_Saturation_Reactive.Value = dS;
                    slider_Brighness_Reactive.Value = dL;
                    intH = Convert.ToInt32(dH);
                    TbReactiveHue.Text = Convert.ToString(intH);
                    ucColorR_Reactive.bDoNotTriggerTextChange = false;
                }
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Wave")))
                {
                    ucColorR_Wave.bDoNotTriggerTextChange = true;
                    ucColorPicker_Wave.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                    ucColorH_Wave.setValue(dH);
                    ucColorS_Wave.setValue(dS);
                    ucColorL_Wave.setValue(dL);
                    slider_Saturation_Wave.Value = dS;
                    slider_Brighness_Wave.Value = dL;
                    intH = Convert.ToInt32(dH);
                    TbWaveHue.Text = Convert.ToString(intH);
                    ucColorR_Wave.bDoNotTriggerTextChange = false;
                }
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Ripple")))
                {
                    ucColorR_Ripple.bDoNotTriggerTextChange = true;
                    ucColorPicker_Ripple.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                    ucColorH_Ripple.setValue(dH);
                    ucColorS_Ripple.setValue(dS);
                    ucColorL_Ripple.setValue(dL);
                    slider_Saturation_Ripple.Value = dS;
                    slider_Brighness_Ripple.Value = dL;
                    intH = Convert.ToInt32(dH);
                    TbRippleHue.Text = Convert.ToString(intH);
                    ucColorR_Ripple.bDoNotTriggerTextChange = false;
                }
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Starry Night")))
                {
                    ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                    ucColorPicker_StarryNight.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                    ucColorH_StarryNight.setValue(dH);
                    ucColorS_StarryNight.setValue(dS);
                    ucColorL_StarryNight.setValue(dL);
                    slider_Saturation_StarryNight.Value = dS;
                    slider_Brighness_StarryNight.Value = dL;
                    intH = Convert.ToInt32(dH);
                    TbStarryNightHue.Text = Convert.ToString(intH);
                    ucColorR_StarryNight.bDoNotTriggerTextChange = false;
                }
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Quicksand")))
                {
                    ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                    ucColorPicker_Quicksand.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                    ucColorH_Quicksand.setValue(dH);
                    ucColorS_Quicksand.setValue(dS);
                    ucColorL_Quicksand.setValue(dL);
                    slider_Saturation_Quicksand.Value = dS;
                    slider_Brighness_Quicksand.Value = dL;
                    intH = Convert.ToInt32(dH);
                    TbQuicksandHue.Text = Convert.ToString(intH);
                    ucColorR_Quicksand.bDoNotTriggerTextChange = false;
                }
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Current")))
                {
                    ucColorR_Current.bDoNotTriggerTextChange = true;
                    ucColorPicker_Current.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                    ucColorH_Current.setValue(dH);
                    ucColorS_Current.setValue(dS);
                    ucColorL_Current.setValue(dL);
                    slider_Saturation_Current.Value = dS;
                    slider_Brighness_Current.Value = dL;
                    intH = Convert.ToInt32(dH);
                    TbCurrentHue.Text = Convert.ToString(intH);
                    ucColorR_Current.bDoNotTriggerTextChange = false;
                }
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Rain Drop")))
                {
                    ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                    ucColorPicker_RainDrop.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                    ucColorH_RainDrop.setValue(dH);
                    ucColorS_RainDrop.setValue(dS);
                    ucColorL_RainDrop.setValue(dL);
                    slider_Saturation_RainDrop.Value = dS;
                    slider_Brighness_RainDrop.Value = dL;
                    intH = Convert.ToInt32(dH);
                    TbRainDropHue.Text = Convert.ToString(intH);
                    ucColorR_RainDrop.bDoNotTriggerTextChange = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception skips the remaining panels and is only written to the debugger
                // output. Nothing is rethrown to the caller.
                OutputDebugString("[Bribetor][SetHSLParamsFromRGB] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Reverse of SetHSLParamsFromRGB: turns H, S and L into RGB with the selected effect's
        /// picker, then writes both the RGB and HSL controls and the hue text box. It does not
        /// touch the sliders because its callers read S and L from those same sliders.
        /// </summary>
        private void SetRGBParamsFromHSL(double dH, double dS, double dL)
        {
            try
            {
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Static")))
                {
                    // The conversion runs before the guard flag is raised, so a throw here leaves
                    // bDoNotTriggerTextChange unchanged.
                    var ce = ucColorPicker_Static.HSLtoRGB(dH, dS, dL);
                    ucColorR_Static.bDoNotTriggerTextChange = true;
                    // Setting R first while the flag is up means any text-change handling
                    // triggered by these writes sees the flag set.
                    ucColorR_Static.setValue(Convert.ToInt32(ce.R));
                    ucColorG_Static.setValue(Convert.ToInt32(ce.G));
                    ucColorB_Static.setValue(Convert.ToInt32(ce.B));
                    ucColorH_Static.setValue(dH);
                    ucColorS_Static.setValue(dS);
                    ucColorL_Static.setValue(dL);
                    // Same round-half-to-even rule as above: 59.5 becomes 60 and 58.5 becomes 58.
                    int intH = Convert.ToInt32(dH);
                    TbStaticHue.Text = Convert.ToString(intH);
                    ucColorR_Static.bDoNotTriggerTextChange = false;
                }
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Breathing")))
                {
                    var ce = ucColorPicker_Breathing.HSLtoRGB(dH, dS, dL);
                    ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    ucColorR_Breathing.setValue(Convert.ToInt32(ce.R));
                    ucColorG_Breathing.setValue(Convert.ToInt32(ce.G));
                    ucColorB_Breathing.setValue(Convert.ToInt32(ce.B));
                    ucColorH_Breathing.setValue(dH);
                    ucColorS_Breathing.setValue(dS);
                    ucColorL_Breathing.setValue(dL);
                    int intH = Convert.ToInt32(dH);
                    TbBreathingHue.Text = Convert.ToString(intH);
                    ucColorR_Breathing.bDoNotTriggerTextChange = false;
                }
                // As in SetHSLParamsFromRGB, every matching panel below is handled independently,
                // and an exception in one skips the rest.
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Reactive")))
                {
                    var crl = ucColorPicker_Reactive.HSLtoRGB(dH, dS, dL);
                    ucColorR_Reactive.bDoNotTriggerTextChange = true;
                    ucColorR_Reactive.setValue(Convert.ToInt32(crl.R));
                    ucColorG_Reactive.setValue(Convert.ToInt32(crl.G));
                    ucColorB_Reactive.setValue(Convert.ToInt32(crl.B));
                    ucColorH_Reactive.setValue(dH);
                    ucColorS_Reactive.setValue(dS);
                    ucColorL_Reactive.setValue(dL);
                    int intH = Convert.ToInt32(dH);
                    TbReactiveHue.Text = Convert.ToString(intH);
                    ucColorR_Reactive.bDoNotTriggerTextChange = false;
                }
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Wave")))
                {
                    var crl = ucColorPicker_Wave.HSLtoRGB(dH, dS, dL);
                    ucColorR_Wave.bDoNotTriggerTextChange = true;
                    ucColorR_Wave.setValue(Convert.ToInt32(crl.R));
                    ucColorG_Wave.setValue(Convert.ToInt32(crl.G));
                    ucColorB_Wave.setValue(Convert.ToInt32(crl.B));
                    ucColorH_Wave.setValue(dH);
                    ucColorS_Wave.setValue(dS);
                    ucColorL_Wave.setValue(dL);
                    int intH = Convert.ToInt32(dH);
                    TbWaveHue.Text = Convert.ToString(intH);
                    ucColorR_Wave.bDoNotTriggerTextChange = false;
                }
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Ripple")))
                {
                    var crl = ucColorPicker_Ripple.HSLtoRGB(dH, dS, dL);
                    ucColorR_Ripple.bDoNotTriggerTextChange = true;
                    ucColorR_Ripple.setValue(Convert.ToInt32(crl.R));
                    ucColorG_Ripple.setValue(Convert.ToInt32(crl.G));
                    ucColorB_Ripple.setValue(Convert.ToInt32(crl.B));
                    ucColorH_Ripple.setValue(dH);
                    ucColorS_Ripple.setValue(dS);
                    ucColorL_Ripple.setValue(dL);
                    int intH = Convert.ToInt32(dH);
                    TbRippleHue.Text = Convert.ToString(intH);
                    ucColorR_Ripple.bDoNotTriggerTextChange = false;
                }
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Starry Night")))
                {
                    var crl = ucColorPicker_StarryNight.HSLtoRGB(dH, dS, dL);
                    ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                    ucColorR_StarryNight.setValue(Convert.ToInt32(crl.R));
                    ucColorG_StarryNight.setValue(Convert.ToInt32(crl.G));
                    ucColorB_StarryNight.setValue(Convert.ToInt32(crl.B));
                    ucColorH_StarryNight.setValue(dH);
                    ucColorS_StarryNight.setValue(dS);
                    ucColorL_StarryNight.setValue(dL);
                    int intH = Convert.ToInt32(dH);
                    TbStarryNightHue.Text = Convert.ToString(intH);
                    ucColorR_StarryNight.bDoNotTriggerTextChange = false;
                }
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Quicksand")))
                {
                    var crl = ucColorPicker_Quicksand.HSLtoRGB(dH, dS, dL);
                    ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                    ucColorR_Quicksand.setValue(Convert.ToInt32(crl.R));
                    ucColorG_Quicksand.setValue(Convert.ToInt32(crl.G));
                    ucColorB_Quicksand.setValue(Convert.ToInt32(crl.B));
                    ucColorH_Quicksand.setValue(dH);
                    ucColorS_Quicksand.setValue(dS);
                    ucColorL_Quicksand.setValue(dL);
                    int intH = Convert.ToInt32(dH);
                    TbQuicksandHue.Text = Convert.ToString(intH);
                    ucColorR_Quicksand.bDoNotTriggerTextChange = false;
                }
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Current")))
                {
                    var ce = ucColorPicker_Current.HSLtoRGB(dH, dS, dL);
                    ucColorR_Current.bDoNotTriggerTextChange = true;
                    ucColorR_Current.setValue(Convert.ToInt32(ce.R));
                    ucColorG_Current.setValue(Convert.ToInt32(ce.G));
                    ucColorB_Current.setValue(Convert.ToInt32(ce.B));
                    ucColorH_Current.setValue(dH);
                    ucColorS_Current.setValue(dS);
                    ucColorL_Current.setValue(dL);
                    int intH = Convert.ToInt32(dH);
                    TbCurrentHue.Text = Convert.ToString(intH);
                    ucColorR_Current.bDoNotTriggerTextChange = false;
                }
                if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Rain Drop")))
                {
                    var ce = ucColorPicker_RainDrop.HSLtoRGB(dH, dS, dL);
                    ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                    ucColorR_RainDrop.setValue(Convert.ToInt32(ce.R));
                    ucColorG_RainDrop.setValue(Convert.ToInt32(ce.G));
                    ucColorB_RainDrop.setValue(Convert.ToInt32(ce.B));
                    ucColorH_RainDrop.setValue(dH);
                    ucColorS_RainDrop.setValue(dS);
                    ucColorL_RainDrop.setValue(dL);
                    int intH = Convert.ToInt32(dH);
                    TbRainDropHue.Text = Convert.ToString(intH);
                    ucColorR_RainDrop.bDoNotTriggerTextChange = false;
                }
            }
            catch (Exception ex)
            {
                // Logged only. Controls already written before the failure keep their new values.
                OutputDebugString("[Bribetor][SetRGBParamsFromHSL] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Handles a click on the Static colour picker. It takes the RGB for the current saturation
        /// and brightness slider values, writes it to the R/G/B controls and to m_settings, runs
        /// SetMultiStaticColor, then resyncs the HSL controls and enables Save.
        /// </summary>
        private void OnMouseLeftButtonDown_Static(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // Called before any values change, as OnTextChanged_Static also does.
                GradientSlider();
                // Suppresses the negative-value and triangle checks in OnTextChanged_Static while
                // the R/G/B controls are overwritten below. If anything throws before the reset,
                // the catch does not clear it, and later text edits skip those checks.
                m_bUsingPicker = true;

                // Every per-effect array is indexed by the list's SelectedIndex, so the arrays
                // must be in the same order as lvEffect's items. An index of -1 (no selection)
                // throws and is logged by the catch.
                var cr = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB(slider_S.Value, slider_B.Value);
                m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(cr.R));
                m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(cr.G));
                m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(cr.B));
                // iColor holds the channels in R, G, B order at indexes 0, 1 and 2.
                m_settings[lvEffect.SelectedIndex].iColor[0] = Convert.ToInt32(cr.R);
                m_settings[lvEffect.SelectedIndex].iColor[1] = Convert.ToInt32(cr.G);
                m_settings[lvEffect.SelectedIndex].iColor[2] = Convert.ToInt32(cr.B);

                // Runs only after iColor has been updated, so it works with the new colour.
                SetMultiStaticColor();

                // Uses the rounded integers just stored, so the HSL controls match the stored RGB
                // rather than the unrounded picker output.
                SetHSLParamsFromRGB(Convert.ToInt32(cr.R), Convert.ToInt32(cr.G), Convert.ToInt32(cr.B));
                m_bUsingPicker = false;
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_Effect][OnMouseLeftButtonDown_Static] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Repeats the click handling for each mouse move over the picker, giving live updates
        /// while dragging. Unlike the click handler, it does not call GradientSlider.
        /// </summary>
        private void OnPreviewMouseMove_Static(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                // Moves with no left button held are ignored, so hovering changes nothing.
                if (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed)
                    return;
                m_bUsingPicker = true;
                // Same conversion as the click handler. The picker's own state decides the hue,
                // and the two Static sliders supply the other two inputs.
                var cr = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB(slider_S.Value, slider_B.Value);

                m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(cr.R));
                m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(cr.G));
                m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(cr.B));
                m_settings[lvEffect.SelectedIndex].iColor[0] = Convert.ToInt32(cr.R);
                m_settings[lvEffect.SelectedIndex].iColor[1] = Convert.ToInt32(cr.G);
                m_settings[lvEffect.SelectedIndex].iColor[2] = Convert.ToInt32(cr.B);

                SetMultiStaticColor();

                SetHSLParamsFromRGB(Convert.ToInt32(cr.R), Convert.ToInt32(cr.G), Convert.ToInt32(cr.B));
                m_bUsingPicker = false;
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_Effect][OnPreviewMouseMove_Static] Exception: " + ex.Message.ToString());
            }
        }

        private void OnClick_Static(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Validates manual edits of the Static R/G/B fields, then copies the last accepted colour
        /// into m_settings when m_bStaticColor is set. It refreshes the multi-static colour and
        /// enables Save.
        /// </summary>
        private void OnTextChanged_Static(object Sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                GradientSlider();

                // Skipped while a picker handler is writing values, because those values come from
                // the picker and are taken as valid.
                if (!m_bUsingPicker)
                {
                    // A negative reading from any channel puts back all three last accepted
                    // values. For example, with last (10, 20, 30), typing -1 in R restores (10,
                    // 20, 30) before the triangle test below.
                    if (
                        (ucColorR_Static.getValue() < 0 ||
                        (ucColorG_Static.getValue() < 0 ||
                        ucColorB_Static.getValue() < 0))
                    )
                    {
                        ucColorR_Static.setValue(m_iLastColorR_Static);
                        ucColorG_Static.setValue(m_iLastColorG_Static);
                        ucColorB_Static.setValue(m_iLastColorB_Static);
                    }

                    // The three-argument RGBtoHSL overload returns a point, and a colour is
                    // accepted only when its Y lies within the picker triangle's height. Accepted
                    // values become the new fallback for later rejections.
                    if (ucColorPicker_Static.RGBtoHSL(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue()).Y <= ucColorPicker_Static.TriangleGrid.Height)
                    {
                        m_iLastColorR_Static = ucColorR_Static.getValue();
                        m_iLastColorG_Static = ucColorG_Static.getValue();
                        m_iLastColorB_Static = ucColorB_Static.getValue();
                    }
                    else
                    {
                        // When a Set method is mid-update (flag raised on the R control), a colour
                        // outside the triangle is left as is. The method then returns before
                        // m_settings, SetMultiStaticColor and the Save button are touched.
                        if (ucColorR_Static.bDoNotTriggerTextChange)
                            return;

                        ucColorR_Static.setValue(m_iLastColorR_Static);
                        ucColorG_Static.setValue(m_iLastColorG_Static);
                        ucColorB_Static.setValue(m_iLastColorB_Static);
                    }
                }

                // m_settings receives the last accepted values, not the raw control values. A
                // rejected edit therefore never reaches the stored colour.
                if (m_bStaticColor)
                {
                    m_settings[lvEffect.SelectedIndex].iColor[0] = Convert.ToInt32(m_iLastColorR_Static);
                    m_settings[lvEffect.SelectedIndex].iColor[1] = Convert.ToInt32(m_iLastColorG_Static);
                    m_settings[lvEffect.SelectedIndex].iColor[2] = Convert.ToInt32(m_iLastColorB_Static);
                }

                // Runs even when m_bStaticColor is false, so the refresh and Save enabling happen
                // for every edit that gets this far.
                SetMultiStaticColor();
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_Effect][OnTextChanged_Static] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Clears the drag flag that slider_S_ValueChanged checks before it recomputes colours.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown = false;
        }

        /// <summary>
        /// Set on press so that only value changes made while the user holds the slider recompute
        /// RGB. Programmatic writes such as those in SetHSLParamsFromRGB are ignored.
        /// </summary>
        private void slider_S_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown = true;
        }

        /// <summary>
        /// Recomputes the Static colour from the hue control plus both sliders while slider_S is
        /// being dragged. It then hides and disables the picker when the result is a grey.
        /// </summary>
        private void slider_S_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // These two assignments happen on every value change, including programmatic ones,
            // before the drag check.
            Lighting.getInstance().m_bColorPicker = false;
            m_bStaticColor = true;
            if (m_sliderS_LMouseDown)
            {
                double dH;
                int intH;
                // The hue is read from the H control's text with the current culture. Text that
                // does not parse ends the handler before any colour or picker state changes.
                if (!double.TryParse(ucColorH_Static.tbColor.Text, out dH))
                    return;
                // SetRGBParamsFromHSL picks its panel from lvEffect's selected text, so the Static
                // controls update only when that text contains the localized Static name.
                SetRGBParamsFromHSL(dH, slider_S.Value, slider_B.Value);
                intH = Convert.ToInt32(dH);
                TbStaticHue.Text = Convert.ToString(intH);

                // Equal channels mean a grey with no hue, such as (128, 128, 128). In that case
                // the picker is disabled and its RGB marker is hidden. Any other colour re-enables
                // and shows them.
                if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                {
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    ucColorPicker_Static.IsEnabled = true;
                    ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Ends the brightness drag so later programmatic value changes are ignored.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown = false;
        }

        /// <summary>
        /// Marks a user drag on the brightness slider, which slider_B_ValueChanged requires before
        /// recomputing.
        /// </summary>
        private void slider_B_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown = true;
        }

        /// <summary>
        /// Same flow as slider_S_ValueChanged, except the result also decides whether the
        /// saturation slider is usable.
        /// </summary>
        private void slider_B_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Lighting.getInstance().m_bColorPicker = false;
            m_bStaticColor = true;
            if (m_sliderB_LMouseDown)
            {
                double dH;
                int intH;
                if (!double.TryParse(ucColorH_Static.tbColor.Text, out dH))
                    return;
                SetRGBParamsFromHSL(dH, slider_S.Value, slider_B.Value);
                intH = Convert.ToInt32(dH);
                TbStaticHue.Text = Convert.ToString(intH);

                // && binds tighter than ||, so this reads as all channels 255 or all channels 0.
                // At pure white or pure black, saturation no longer changes the HSL-to-RGB result,
                // so slider_S and the picker are both disabled.
                if (ucColorR_Static.getValue() == 255 && ucColorG_Static.getValue() == 255 && ucColorB_Static.getValue() == 255 || (ucColorR_Static.getValue() == 0 && ucColorG_Static.getValue() == 0 && ucColorB_Static.getValue() == 0))
                {
                    slider_S.IsEnabled = false;
                    ucColorPicker_Static.IsEnabled = false;
                    ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    // Leaving white or black re-enables saturation. The same grey test as
                    // slider_S_ValueChanged then decides whether the picker is usable.
                    slider_S.IsEnabled = true;
                    if (ucColorR_Static.getValue() == ucColorG_Static.getValue() && ucColorG_Static.getValue() == ucColorB_Static.getValue())
                    {
                        ucColorPicker_Static.IsEnabled = false;
                        ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Static.IsEnabled = true;
                        ucColorPicker_Static.CircleRGB.Visibility = System.Windows.Visibility.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Maps the checked Static brightness radio button to a byteBrightness value for the
        /// selected effect. Save is enabled first, even if no button is checked.
        /// </summary>
        private void StaticBrightness_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;

            // The tests are independent ifs, so if more than one button were checked, the last
            // match in this order would win.
            if (RBtnStaticBrightness_0.IsChecked == true)
                m_settings[lvEffect.SelectedIndex].byteBrightness = 0x00;
            if (RBtnStaticBrightness_25.IsChecked == true)
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_25;
            if (RBtnStaticBrightness_50.IsChecked == true)
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_50;
            if (RBtnStaticBrightness_75.IsChecked == true)
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_75;
            if (RBtnStaticBrightness_100.IsChecked == true)
                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_100;
        }

        /// <summary>
        /// Breathing counterpart of the Static picker click. It also sets m_bBreathingColor, reads
        /// the Breathing saturation and brightness sliders, and does not call GradientSlider or
        /// SetMultiStaticColor.
        /// </summary>
        private void OnMouseLeftButtonDown_Breathing(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // As on the Static side, an exception before the reset below leaves m_bUsingPicker
                // set.
                m_bUsingPicker = true;
                m_bBreathingColor = true;

                // Indexing by SelectedIndex assumes the selected list item is the Breathing
                // effect. The arrays are shared by every effect.
                var cr = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB(slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);
                m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(cr.R));
                m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(cr.G));
                m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(cr.B));
                m_settings[lvEffect.SelectedIndex].iColor[0] = Convert.ToInt32(cr.R);
                m_settings[lvEffect.SelectedIndex].iColor[1] = Convert.ToInt32(cr.G);
                m_settings[lvEffect.SelectedIndex].iColor[2] = Convert.ToInt32(cr.B);

                // Resyncs the HSL controls of whichever panels match the selected text, including
                // the Breathing sliders and hue text box.
                SetHSLParamsFromRGB(Convert.ToInt32(cr.R), Convert.ToInt32(cr.G), Convert.ToInt32(cr.B));
                m_bUsingPicker = false;
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_Effect][OnMouseLeftButtonDown_Breathing] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Live-drag version of the Breathing click handler. It does the same conversion and
        /// storage on every mouse move while the left button is down.
        /// </summary>
        private void OnPreviewMouseMove_Breathing(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                // Without the left button held, the move is ignored and no flags or values change.
                if (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed)
                    return;
                m_bUsingPicker = true;
                m_bBreathingColor = true;
                var cr = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB(slider_Saturation_Breathing.Value, slider_Brighness_Breathing.Value);
                m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(cr.R));
                m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(cr.G));
                m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(cr.B));
                m_settings[lvEffect.SelectedIndex].iColor[0] = Convert.ToInt32(cr.R);
                m_settings[lvEffect.SelectedIndex].iColor[1] = Convert.ToInt32(cr.G);
                m_settings[lvEffect.SelectedIndex].iColor[2] = Convert.ToInt32(cr.B);
                SetHSLParamsFromRGB(Convert.ToInt32(cr.R), Convert.ToInt32(cr.G), Convert.ToInt32(cr.B));
                m_bUsingPicker = false;
                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_Effect][OnPreviewMouseMove_Breathing] Exception: " + ex.Message.ToString());
            }
        }
        private void OnClick_Breathing(object sender, EventArgs e)
        {
        }
    }
}
