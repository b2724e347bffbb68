/*
 * Moves lighting state between the device protocol layer and this control's widgets.
 * LoadEffectSettings fetches effect info into the shared m_effectInfo field, decides whether the
 * logo, wheel and base zones are in sync, and picks the effect combo entry.
 * LoadEffectSettings_Base reads that same field to set brightness, speed, direction and colour
 * controls, so it depends on a successful fetch having run first. LoadDefaultUI resets widgets to
 * per-profile defaults keyed on the profile list selection. LoadDefault and SetSyncEffect write an
 * effect through Protocol, save the profile and re-read m_effectInfo, so later loads see the
 * stored state. Every method catches its exceptions and writes them to the debug output instead of
 * rethrowing.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;

namespace ALROVAN
{
    /// <summary>
    /// Lighting.xaml 的互動邏輯
    /// </summary>
    public partial class Lighting : UserControl
    {

        /// <summary>
        /// Refreshes m_effectInfo from Protocol and shows the logo zone's effect in cbEffect. The
        /// sync checkbox and the enabled state of combo entries 4 and 5 follow CheckSync, and the
        /// Save button is disabled once the selection is set. If CvLighting is not loaded yet, the
        /// method returns early and leaves the selection cleared.
        /// </summary>
        public void LoadEffectSettings()
        {
            try
            {
                // Replaces the shared snapshot that LoadEffectSettings_Base, CheckSync and the
                // code below all read; if this call throws, or returns null so that the next line
                // throws, every later step is skipped through the catch.
                m_effectInfo = Protocol.getInstance().GetEffectInfo();

                #region 燈效是否同步
                 // Provisional state: unchecked when the wheel and logo colours differ while
                 // profile 0, 1 or 2 is active. Both CheckSync branches below assign the checkbox
                 // again, so its final value depends on CheckSync alone.
                 CkSync.IsChecked = true;
                if (!(m_effectInfo.iMouseWheelColorR == m_effectInfo.iLogoColorR && m_effectInfo.iMouseWheelColorG == m_effectInfo.iLogoColorG && m_effectInfo.iMouseWheelColorB == m_effectInfo.iLogoColorB) && MainPage.getInstance().iProfileIndex == 0) CkSync.IsChecked = false;
                else if(!(m_effectInfo.iMouseWheelColorR == m_effectInfo.iLogoColorR && m_effectInfo.iMouseWheelColorG == m_effectInfo.iLogoColorG && m_effectInfo.iMouseWheelColorB == m_effectInfo.iLogoColorB) && MainPage.getInstance().iProfileIndex == 1) CkSync.IsChecked = false;
                else if (!(m_effectInfo.iMouseWheelColorR == m_effectInfo.iLogoColorR && m_effectInfo.iMouseWheelColorG == m_effectInfo.iLogoColorG && m_effectInfo.iMouseWheelColorB == m_effectInfo.iLogoColorB) && MainPage.getInstance().iProfileIndex == 2) CkSync.IsChecked = false;

                ComboBoxItem ComboBoxItem;
                // Combo entries 4 and 5 are selectable only while all three zones agree. By the
                // mapping further down, these positions show device effect indices 3 and 5. If
                // either item is not a ComboBoxItem, the cast yields null and the property set
                // throws into the catch.
                if (CheckSync())
                {
                    CkSync.IsChecked = true;

                    ComboBoxItem = getInstance().cbEffect.Items.GetItemAt(4) as ComboBoxItem;
                    ComboBoxItem.IsEnabled = true;

                    ComboBoxItem = getInstance().cbEffect.Items.GetItemAt(5) as ComboBoxItem;
                    ComboBoxItem.IsEnabled = true;
                }
                else
                {
                    // Unsynced zones leave entries 4 and 5 visible but disabled, so the user
                    // cannot pick them until the zones match again.
                    CkSync.IsChecked = false;

                    ComboBoxItem = getInstance().cbEffect.Items.GetItemAt(4) as ComboBoxItem;
                    ComboBoxItem.IsEnabled = false;

                    ComboBoxItem = getInstance().cbEffect.Items.GetItemAt(5) as ComboBoxItem;
                    ComboBoxItem.IsEnabled = false;
                }
                #endregion

                // Clearing the selection first makes the assignment below a real change, so WPF
                // raises SelectionChanged even when the index equals the previous one. If the
                // device index is outside 0 to 6, the selection stays at -1.
                cbEffect.SelectedIndex = -1;

                if (CvLighting.IsLoaded)
                {
                    // Device index maps to the same combo position except that 3 and 4 swap. For
                    // example, iLogoEffectIndex 4 selects position 3 and iLogoEffectIndex 3
                    // selects position 4. LoadEffectSettings_Base applies the same swap.
                    if (m_effectInfo.iLogoEffectIndex == 0) cbEffect.SelectedIndex = 0;
                    else if (m_effectInfo.iLogoEffectIndex == 1) cbEffect.SelectedIndex = 1;
                    else if (m_effectInfo.iLogoEffectIndex == 2) cbEffect.SelectedIndex = 2;
                    else if (m_effectInfo.iLogoEffectIndex == 4) cbEffect.SelectedIndex = 3;
                    else if (m_effectInfo.iLogoEffectIndex == 3) cbEffect.SelectedIndex = 4;
                    else if (m_effectInfo.iLogoEffectIndex == 5) cbEffect.SelectedIndex = 5;
                    else if (m_effectInfo.iLogoEffectIndex == 6) cbEffect.SelectedIndex = 6;

                    // Reached only on the loaded path; after the early return the Save button
                    // keeps whatever state it had before.
                    BtnSave.IsEnabled = false;
                }
                else return;
            }
            catch (Exception e)
            {
                // Errors are only logged. The caller gets no signal, and the UI keeps whatever was
                // set before the failure.
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][LoadEffectSettings] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Pushes the base zone values from m_effectInfo into the per-effect brightness, speed,
        /// direction and colour controls. It does nothing until a snapshot has been fetched.
        /// </summary>
        private void LoadEffectSettings_Base()
        {
            try
            {
                if (m_effectInfo == null) return;

                // Same 3/4 swap as LoadEffectSettings, written as a nested conditional:
                // iBaseEffectEffectIndex 3 selects position 4, 4 selects position 3, and every
                // other value is used as the position directly.
                cbEffect.SelectedIndex = m_effectInfo.iBaseEffectEffectIndex == 3 ? 4 : m_effectInfo.iBaseEffectEffectIndex == 4 ? 3 : m_effectInfo.iBaseEffectEffectIndex;

                // Each case sets only the radio group of its own effect, and the groups of other
                // effects keep their earlier state. Brightness 0 to 4 checks the 0, 25, 50, 75 or
                // 100 button in that order; a value outside 0 to 4 leaves the group unchanged.
                switch (m_effectInfo.iBaseEffectEffectIndex)
                {
                    case 0:
                        if (m_effectInfo.iBaseBrightness == 0) RBtnStaticBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 1) RBtnStaticBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 2) RBtnStaticBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 3) RBtnStaticBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 4) RBtnStaticBrightness_100.IsChecked = true;
                        break;
                    case 1:
                        if (m_effectInfo.iBaseBrightness == 0) RBtnBreathingBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 1) RBtnBreathingBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 2) RBtnBreathingBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 3) RBtnBreathingBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 4) RBtnBreathingBrightness_100.IsChecked = true;
                        break;
                    case 2:
                        if (m_effectInfo.iBaseBrightness == 0) RBtnColorCycleBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 1) RBtnColorCycleBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 2) RBtnColorCycleBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 3) RBtnColorCycleBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 4) RBtnColorCycleBrightness_100.IsChecked = true;
                        break;
                    case 4:
                        if (m_effectInfo.iBaseBrightness == 0) RBtnReactiveBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 1) RBtnReactiveBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 2) RBtnReactiveBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 3) RBtnReactiveBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 4) RBtnReactiveBrightness_100.IsChecked = true;
                        break;
                    case 3:
                        if (m_effectInfo.iBaseBrightness == 0) RBtnWaveBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 1) RBtnWaveBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 2) RBtnWaveBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 3) RBtnWaveBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 4) RBtnWaveBrightness_100.IsChecked = true;

                        // Speed is matched on three discrete values: 9 checks Low, 7 checks Medium
                        // and 5 checks Fast. Any other value checks none of them.
                        if (m_effectInfo.iSpeed == 9) RBtnWaveSpeed_Low.IsChecked = true;
                        else if (m_effectInfo.iSpeed == 7) RBtnWaveSpeed_Medium.IsChecked = true;
                        else if (m_effectInfo.iSpeed == 5) RBtnWaveSpeed_Fast.IsChecked = true;

                        // Direction 0 checks clockwise; every non-zero value falls to
                        // counterclockwise.
                        if (m_effectInfo.iDirection == 0) RBtnWaveClockwise.IsChecked = true;
                        else RBtnWaveCounterclockwise.IsChecked = true;
                        break;
                    case 5:
                        if (m_effectInfo.iBaseBrightness == 0) RBtnCometBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 1) RBtnCometBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 2) RBtnCometBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 3) RBtnCometBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 4) RBtnCometBrightness_100.IsChecked = true;

                        // Same direction rule as the Wave case.
                        if (m_effectInfo.iDirection == 0) RBtnCometClockwise.IsChecked = true;
                        else RBtnCometCounterclockwise.IsChecked = true;
                        break;
                    case 6:
                        if (m_effectInfo.iBaseBrightness == 0) RBtnBattery_ModeBrightness_0.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 1) RBtnBattery_ModeBrightness_25.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 2) RBtnBattery_ModeBrightness_50.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 3) RBtnBattery_ModeBrightness_75.IsChecked = true;
                        else if (m_effectInfo.iBaseBrightness == 4) RBtnBattery_ModeBrightness_100.IsChecked = true;
                        break;
                }

                // A stored base colour of 0,0,0 is treated as unset and replaced by the
                // per-profile fallback below. Any non-zero channel means the stored colour is
                // copied into all four colour-capable effects.
                if (m_effectInfo.iBaseColorR != 0 || m_effectInfo.iBaseColorG != 0 || m_effectInfo.iBaseColorB != 0)
                {
                    #region Static
                    // The flag is raised on the R control only, around the three setValue calls,
                    // and lowered after the gradient redraw. The same sequence repeats for
                    // Breathing, Reactive and Comet, each with its own controls and picker.
                    ucColorR_Static.bDoNotTriggerTextChange = true;
                    ucColorR_Static.setValue(m_effectInfo.iBaseColorR);
                    ucColorG_Static.setValue(m_effectInfo.iBaseColorG);
                    ucColorB_Static.setValue(m_effectInfo.iBaseColorB);
                    // The values are read back from the text boxes and converted with
                    // Convert.ToInt32, which throws FormatException on non-numeric text and ends
                    // the whole method through the catch. The picker of this effect then gets the
                    // same RGB through getValue before the gradient is redrawn.
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Static.TbColor.Text), Convert.ToInt32(ucColorG_Static.TbColor.Text), Convert.ToInt32(ucColorB_Static.TbColor.Text));
                    ucColorPicker_Static.RGBtoHSL(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());
                    GradientSlider();
                    ucColorR_Static.bDoNotTriggerTextChange = false;
                    #endregion
                    #region Breathing
                    // Same sequence as Static, applied to the Breathing controls and picker.
                    ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    ucColorR_Breathing.setValue(m_effectInfo.iBaseColorR);
                    ucColorG_Breathing.setValue(m_effectInfo.iBaseColorG);
                    ucColorB_Breathing.setValue(m_effectInfo.iBaseColorB);
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Breathing.TbColor.Text), Convert.ToInt32(ucColorG_Breathing.TbColor.Text), Convert.ToInt32(ucColorB_Breathing.TbColor.Text));
                    ucColorPicker_Breathing.RGBtoHSL(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());
                    GradientSlider();
                    ucColorR_Breathing.bDoNotTriggerTextChange = false;
                    #endregion
                    #region Reactive
                    // Same sequence as Static, applied to the Reactive controls and picker.
                    ucColorR_Reactive.bDoNotTriggerTextChange = true;
                    ucColorR_Reactive.setValue(m_effectInfo.iBaseColorR);
                    ucColorG_Reactive.setValue(m_effectInfo.iBaseColorG);
                    ucColorB_Reactive.setValue(m_effectInfo.iBaseColorB);
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Reactive.TbColor.Text), Convert.ToInt32(ucColorG_Reactive.TbColor.Text), Convert.ToInt32(ucColorB_Reactive.TbColor.Text));
                    ucColorPicker_Reactive.RGBtoHSL(ucColorR_Reactive.getValue(), ucColorG_Reactive.getValue(), ucColorB_Reactive.getValue());
                    GradientSlider();
                    ucColorR_Reactive.bDoNotTriggerTextChange = false;
                    #endregion
                    #region Comet
                    // Same sequence as Static, applied to the Comet controls and picker.
                    ucColorR_Comet.bDoNotTriggerTextChange = true;
                    ucColorR_Comet.setValue(m_effectInfo.iBaseColorR);
                    ucColorG_Comet.setValue(m_effectInfo.iBaseColorG);
                    ucColorB_Comet.setValue(m_effectInfo.iBaseColorB);
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Comet.TbColor.Text), Convert.ToInt32(ucColorG_Comet.TbColor.Text), Convert.ToInt32(ucColorB_Comet.TbColor.Text));
                    ucColorPicker_Comet.RGBtoHSL(ucColorR_Comet.getValue(), ucColorG_Comet.getValue(), ucColorB_Comet.getValue());
                    GradientSlider();
                    ucColorR_Comet.bDoNotTriggerTextChange = false;
                    #endregion
                }
                else
                {
                    // Fallback colours depend on the profile list position: 0 uses 255,0,0, 1 uses
                    // 255,0,255 and 2 uses 0,0,255. Any other position leaves the controls as they
                    // were. Unlike the stored-colour path, this path runs no HSL conversion and no
                    // gradient redraw.
                    switch (MainPage.getInstance().LvProfile.SelectedIndex)
                    {
                        case 0:
                            #region Static
                            ucColorR_Static.bDoNotTriggerTextChange = true;
                            ucColorR_Static.setValue(255);
                            ucColorG_Static.setValue(0);
                            ucColorB_Static.setValue(0);
                            ucColorR_Static.bDoNotTriggerTextChange = false;
                            #endregion
                            #region Breathing
                            ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            ucColorR_Breathing.setValue(255);
                            ucColorG_Breathing.setValue(0);
                            ucColorB_Breathing.setValue(0);
                            ucColorR_Breathing.bDoNotTriggerTextChange = false;
                            #endregion
                            #region Reactive
                            ucColorR_Reactive.bDoNotTriggerTextChange = true;
                            ucColorR_Reactive.setValue(255);
                            ucColorG_Reactive.setValue(0);
                            ucColorB_Reactive.setValue(0);
                            ucColorR_Reactive.bDoNotTriggerTextChange = false;
                            #endregion
                            #region Comet
                            ucColorR_Comet.bDoNotTriggerTextChange = true;
                            ucColorR_Comet.setValue(255);
                            ucColorG_Comet.setValue(0);
                            ucColorB_Comet.setValue(0);
                            ucColorR_Comet.bDoNotTriggerTextChange = false;
                            #endregion
                            break;
                        case 1:
                            #region Static
                            ucColorR_Static.bDoNotTriggerTextChange = true;
                            ucColorR_Static.setValue(255);
                            ucColorG_Static.setValue(0);
                            ucColorB_Static.setValue(255);
                            ucColorR_Static.bDoNotTriggerTextChange = false;
                            #endregion
                            #region Breathing
                            ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            ucColorR_Breathing.setValue(255);
                            ucColorG_Breathing.setValue(0);
                            ucColorB_Breathing.setValue(255);
                            ucColorR_Breathing.bDoNotTriggerTextChange = false;
                            #endregion
                            #region Reactive
                            ucColorR_Reactive.bDoNotTriggerTextChange = true;
                            ucColorR_Reactive.setValue(255);
                            ucColorG_Reactive.setValue(0);
                            ucColorB_Reactive.setValue(255);
                            ucColorR_Reactive.bDoNotTriggerTextChange = false;
                            #endregion
                            #region Comet
                            ucColorR_Comet.bDoNotTriggerTextChange = true;
                            ucColorR_Comet.setValue(255);
                            ucColorG_Comet.setValue(0);
                            ucColorB_Comet.setValue(255);
                            ucColorR_Comet.bDoNotTriggerTextChange = false;
                            #endregion
                            break;
                        case 2:
                            #region Static
                            ucColorR_Static.bDoNotTriggerTextChange = true;
                            ucColorR_Static.setValue(0);
                            ucColorG_Static.setValue(0);
                            ucColorB_Static.setValue(255);
                            ucColorR_Static.bDoNotTriggerTextChange = false;
                            #endregion
                            #region Breathing
                            ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            ucColorR_Breathing.setValue(0);
                            ucColorG_Breathing.setValue(0);
                            ucColorB_Breathing.setValue(255);
                            ucColorR_Breathing.bDoNotTriggerTextChange = false;
                            #endregion
                            #region Reactive
                            ucColorR_Reactive.bDoNotTriggerTextChange = true;
                            ucColorR_Reactive.setValue(0);
                            ucColorG_Reactive.setValue(0);
                            ucColorB_Reactive.setValue(255);
                            ucColorR_Reactive.bDoNotTriggerTextChange = false;
                            #endregion
                            #region Comet
                            ucColorR_Comet.bDoNotTriggerTextChange = true;
                            ucColorR_Comet.setValue(0);
                            ucColorG_Comet.setValue(0);
                            ucColorB_Comet.setValue(255);
                            ucColorR_Comet.bDoNotTriggerTextChange = false;
                            #endregion
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Logs and swallows the error, so a partial update stays visible on screen.
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][LoadEffectSettings_Wheel] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Resets the widgets to defaults: the logo area is checked, every brightness group is set
        /// to its 100 button, Wave speed to Medium and both directions to clockwise. It then sets
        /// the effect and colours for the current profile. Only the UI is touched; LoadDefault
        /// performs the device write.
        /// </summary>
        private void LoadDefaultUI()
        {
            try
            {
                CkLogoArea.IsChecked = true;   //LogoArea
                RBtnStaticBrightness_100.IsChecked = true;
                RBtnBreathingBrightness_100.IsChecked = true;
                RBtnColorCycleBrightness_100.IsChecked = true;
                RBtnReactiveBrightness_100.IsChecked = true;
                RBtnWaveBrightness_100.IsChecked = true;
                RBtnCometBrightness_100.IsChecked = true;
                RBtnBattery_ModeBrightness_100.IsChecked = true;
                RBtnWaveSpeed_Medium.IsChecked = true;
                RBtnWaveClockwise.IsChecked = true;
                RBtnCometClockwise.IsChecked = true;

                // Default combo position per profile: 0 selects 4, 1 selects 2 and 2 selects 5.
                // The colours in each case match the fallback in LoadEffectSettings_Base.
                switch (MainPage.getInstance().LvProfile.SelectedIndex)
                {
                    case 0:
                        cbEffect.SelectedIndex = 4;
                        #region Static
                        ucColorR_Static.bDoNotTriggerTextChange = true;
                        ucColorR_Static.setValue(255);
                        ucColorG_Static.setValue(0);
                        ucColorB_Static.setValue(0);
                        ucColorR_Static.bDoNotTriggerTextChange = false;
                        #endregion
                        #region Breathing
                        ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        ucColorR_Breathing.setValue(255);
                        ucColorG_Breathing.setValue(0);
                        ucColorB_Breathing.setValue(0);
                        ucColorR_Breathing.bDoNotTriggerTextChange = false;
                        #endregion
                        #region Reactive
                        ucColorR_Reactive.bDoNotTriggerTextChange = true;
                        ucColorR_Reactive.setValue(255);
                        ucColorG_Reactive.setValue(0);
                        ucColorB_Reactive.setValue(0);
                        ucColorR_Reactive.bDoNotTriggerTextChange = false;
                        #endregion
                        #region Comet
                        ucColorR_Comet.bDoNotTriggerTextChange = true;
                        ucColorR_Comet.setValue(255);
                        ucColorG_Comet.setValue(0);
                        ucColorB_Comet.setValue(0);
                        ucColorR_Comet.bDoNotTriggerTextChange = false;
                        #endregion
                        break;
                    case 1:
                        cbEffect.SelectedIndex = 2;
                        #region Static
                        ucColorR_Static.bDoNotTriggerTextChange = true;
                        ucColorR_Static.setValue(255);
                        ucColorG_Static.setValue(0);
                        ucColorB_Static.setValue(255);
                        ucColorR_Static.bDoNotTriggerTextChange = false;
                        #endregion
                        #region Breathing
                        ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        ucColorR_Breathing.setValue(255);
                        ucColorG_Breathing.setValue(0);
                        ucColorB_Breathing.setValue(255);
                        ucColorR_Breathing.bDoNotTriggerTextChange = false;
                        #endregion
                        #region Reactive
                        ucColorR_Reactive.bDoNotTriggerTextChange = true;
                        ucColorR_Reactive.setValue(255);
                        ucColorG_Reactive.setValue(0);
                        ucColorB_Reactive.setValue(255);
                        ucColorR_Reactive.bDoNotTriggerTextChange = false;
                        #endregion
                        #region Comet
                        ucColorR_Comet.bDoNotTriggerTextChange = true;
                        ucColorR_Comet.setValue(255);
                        ucColorG_Comet.setValue(0);
                        ucColorB_Comet.setValue(255);
                        ucColorR_Comet.bDoNotTriggerTextChange = false;
                        #endregion
                        break;
                    case 2:
                        cbEffect.SelectedIndex = 5;
                        #region Static
                        ucColorR_Static.bDoNotTriggerTextChange = true;
                        ucColorR_Static.setValue(0);
                        ucColorG_Static.setValue(0);
                        ucColorB_Static.setValue(255);
                        ucColorR_Static.bDoNotTriggerTextChange = false;
                        #endregion
                        #region Breathing
                        ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        ucColorR_Breathing.setValue(0);
                        ucColorG_Breathing.setValue(0);
                        ucColorB_Breathing.setValue(255);
                        ucColorR_Breathing.bDoNotTriggerTextChange = false;
                        #endregion
                        #region Reactive
                        ucColorR_Reactive.bDoNotTriggerTextChange = true;
                        ucColorR_Reactive.setValue(0);
                        ucColorG_Reactive.setValue(0);
                        ucColorB_Reactive.setValue(255);
                        ucColorR_Reactive.bDoNotTriggerTextChange = false;
                        #endregion
                        #region Comet
                        ucColorR_Comet.bDoNotTriggerTextChange = true;
                        ucColorR_Comet.setValue(0);
                        ucColorG_Comet.setValue(0);
                        ucColorB_Comet.setValue(255);
                        ucColorR_Comet.bDoNotTriggerTextChange = false;
                        #endregion
                        #region 顏色轉換
                        // Only the profile 2 branch runs this conversion. It reads the Comet text
                        // fields, which hold 0,0,255 at this point, and feeds those values through
                        // the Static picker before redrawing the gradient.
                        SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Comet.TbColor.Text), Convert.ToInt32(ucColorG_Comet.TbColor.Text), Convert.ToInt32(ucColorB_Comet.TbColor.Text));
                        ucColorPicker_Static.RGBtoHSL(ucColorR_Comet.getValue(), ucColorG_Comet.getValue(), ucColorB_Comet.getValue());
                        GradientSlider();
                        #endregion
                        break;
                }

                // After a reset the zones are shown as synchronised: the box is checked and
                // entries 4 and 5 are enabled, matching the synced branch of LoadEffectSettings.
                CkSync.IsChecked = true;
                ComboBoxItem ComboBoxItem;

                ComboBoxItem = getInstance().cbEffect.Items.GetItemAt(4) as ComboBoxItem;
                ComboBoxItem.IsEnabled = true;

                ComboBoxItem = getInstance().cbEffect.Items.GetItemAt(5) as ComboBoxItem;
                ComboBoxItem.IsEnabled = true;
            }
            catch (Exception e)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][LoadUIDefault] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Writes the default effect for the current profile to the device, saves the profile and
        /// reloads m_effectInfo. The colour is taken from the Breathing controls, so running
        /// LoadDefaultUI first makes the written colour the profile default.
        /// </summary>
        private void LoadDefault()
        {
            try
            {
                if (MainPage.getInstance().LvProfile.SelectedIndex == 0)
                {
                    // The first SetEffct argument differs by profile (3, 2, 5) and matches the
                    // combo position that LoadDefaultUI selects, after the 3/4 swap. Position 4 is
                    // device index 3, position 2 is index 2 and position 5 is index 5.
                    Protocol.getInstance().SetEffct(3, 3, 4, 0, 7, ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue(), false);
                }
                else if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                {
                    Protocol.getInstance().SetEffct(2, 3, 4, 0, 0, ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue(), false);
                }
                // With any profile position other than 0 to 2, none of the three writes runs.
                if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                {
                    Protocol.getInstance().SetEffct(5, 3, 4, 0, 0, ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue(), false);
                }

                // SaveProfile runs even when no branch matched. The snapshot is then re-read, so
                // LoadEffectSettings_Base and CheckSync see what was written.
                Protocol.getInstance().SaveProfile();
                m_effectInfo = Protocol.getInstance().GetEffectInfo();
            }
            catch (Exception e)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][LoadDefault] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Returns true only if the logo, wheel and base zones share one effect index and identical
        /// R, G and B values. Any exception, including one from a null snapshot, is logged and
        /// reported as not synced.
        /// </summary>
        private bool CheckSync()
        {
            try
            {
                bool bIsEffectSame = false;
                bool bIsRSame = false;
                bool bIsGSame = false;
                bool bIsBSame = false;

                // Each comparison is made against the logo value on both sides, so when a flag is
                // set, all three zones hold the same value by transitivity.
                if (m_effectInfo.iLogoEffectIndex == m_effectInfo.iMouseWheelEffectIndex && m_effectInfo.iLogoEffectIndex == m_effectInfo.iBaseEffectEffectIndex) bIsEffectSame = true;
                if (m_effectInfo.iLogoColorR == m_effectInfo.iMouseWheelColorR && m_effectInfo.iLogoColorR == m_effectInfo.iBaseColorR) bIsRSame = true;
                if (m_effectInfo.iLogoColorG == m_effectInfo.iMouseWheelColorG && m_effectInfo.iLogoColorG == m_effectInfo.iBaseColorG) bIsGSame = true;
                if (m_effectInfo.iLogoColorB == m_effectInfo.iMouseWheelColorB && m_effectInfo.iLogoColorB == m_effectInfo.iBaseColorB) bIsBSame = true;

                // A single differing channel or effect index is enough to report the zones as not
                // synced, which disables entries 4 and 5 in LoadEffectSettings.
                if (bIsEffectSame && bIsRSame && bIsGSame && bIsBSame) return true;

                return false;
            }
            catch (Exception e)
            {
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][CheckSync] Exception: " + e.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// Applies one effect to the zones as synced. iEffectIndex 1, 2 or 3 selects combo position
        /// 0, 1 or 2, checks that effect's 100 brightness button and sends device effect 0, 1 or 2
        /// with the given colour. For example, iEffectIndex 2 with 0,255,0 selects position 1,
        /// checks RBtnBreathingBrightness_100 and calls SetEffct(1, 3, 4, 0, 0, 0, 255, 0, false).
        /// </summary>
        public void SetSyncEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
            try
            {
                // The box is checked before the index test, so it ends up checked even for an
                // index that matches no branch.
                CkSync.IsChecked = true;

                if (iEffectIndex == 1)
                {
                    cbEffect.SelectedIndex = 0;
                    RBtnStaticBrightness_100.IsChecked = true;
                    Protocol.getInstance().SetEffct(0, 3, 4, 0, 0, iColorR, iColorG, iColorB, false);
                }
                else if (iEffectIndex == 2)
                {
                    cbEffect.SelectedIndex = 1;
                    RBtnBreathingBrightness_100.IsChecked = true;
                    Protocol.getInstance().SetEffct(1, 3, 4, 0, 0, iColorR, iColorG, iColorB, false);
                }
                else if (iEffectIndex == 3)
                {
                    cbEffect.SelectedIndex = 2;
                    RBtnColorCycleBrightness_100.IsChecked = true;
                    Protocol.getInstance().SetEffct(2, 3, 4, 0, 0, iColorR, iColorG, iColorB, false);
                }
                
                // Saving and re-reading happen for every index, including ones that skipped the
                // device write, so later CheckSync calls compare against the stored state.
                Protocol.getInstance().SaveProfile();
                m_effectInfo = Protocol.getInstance().GetEffectInfo();
            }
            catch (Exception e)
            {
                // Logs and swallows the error. The sync box may already be checked even though the
                // device write did not complete.
                OutputDebugString("[ELVAVEL PUGIO II][Lighting][SetSyncEffect] Exception: " + e.Message.ToString());
            }
        }
    }
}
