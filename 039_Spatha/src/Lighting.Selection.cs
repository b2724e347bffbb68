/*
 * Code-behind for the Lighting control's effect editor. Preset buttons write a pure red, green or
 * blue into the R/G/B inputs of one effect. The area checkboxes choose which part is being edited
 * and apply that part's saved effect index to cbEffect. Changing cbEffect reloads values from the
 * shared Logo array and shows only the matching effect canvas. The Logo array holds all saved
 * settings: [1] effect index, [4]/[5] wired and wireless brightness steps, [6..8] static color,
 * [9..14] two breathing colors, [15..50] twelve color-cycle colors and [51..53] reactive color.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using SPATHALib;
using System.Windows.Media.Converters;

namespace Spatha
{
    public partial class Lighting : UserControl
    {
        #region "Color Buttons"
       /// <summary>
       /// Sets one effect's R/G/B inputs to a primary color, chosen by which preset button raised
       /// the event. Each check casts sender to Button, so a sender of any other type throws
       /// InvalidCastException. This handler has no try/catch, so that exception is not logged
       /// here. A button matching none of the branches changes nothing.
       /// </summary>
       private void ColorButton_Click(object sender, EventArgs e)
        {
            // The three channel setValue calls are bracketed by bDoNotTriggerTextChange on the R
            // control only. The flag is raised before the first write and lowered after the last.
            if ((Button)sender == BtnStaticRed) //RED 1
            {
                UcStaticColorR.bDoNotTriggerTextChange = true;
                UcStaticColorR.setValue(255);
                UcStaticColorG.setValue(0);
                UcStaticColorB.setValue(0);
                UcStaticColorR.bDoNotTriggerTextChange = false;
                // The same RGB triple goes to SetHSLParamsFromRGB so the HSL parameters match the
                // values just written. For example, 255,0,0 is pure red.
                SetHSLParamsFromRGB(255, 0, 0);
            }
            else if ((Button)sender == BtnStaticGreen)
            {
                UcStaticColorR.bDoNotTriggerTextChange = true;
                UcStaticColorR.setValue(0);
                UcStaticColorG.setValue(255);
                UcStaticColorB.setValue(0);
                UcStaticColorR.bDoNotTriggerTextChange = false;
                SetHSLParamsFromRGB(0, 255, 0);
            }
            else if ((Button)sender == BtnStaticBlue)
            {
                UcStaticColorR.bDoNotTriggerTextChange = true;
                UcStaticColorR.setValue(0);
                UcStaticColorG.setValue(0);
                UcStaticColorB.setValue(255);
                UcStaticColorR.bDoNotTriggerTextChange = false;
                SetHSLParamsFromRGB(0, 0, 255);
            }
            else if ((Button)sender == BtnBreathingRed) // RED 2
            {
                // Breathing presets follow the static pattern but write into the UcBreathingColor
                // inputs.
                UcBreathingColorR.bDoNotTriggerTextChange = true;
                UcBreathingColorR.setValue(255);
                UcBreathingColorG.setValue(0);
                UcBreathingColorB.setValue(0);
                UcBreathingColorR.bDoNotTriggerTextChange = false;
                SetHSLParamsFromRGB(255, 0, 0);
            }
            else if ((Button)sender == BtnBreathingGreen)
            {
                UcBreathingColorR.bDoNotTriggerTextChange = true;
                UcBreathingColorR.setValue(0);
                UcBreathingColorG.setValue(255);
                UcBreathingColorB.setValue(0);
                UcBreathingColorR.bDoNotTriggerTextChange = false;
                SetHSLParamsFromRGB(0, 255, 0);
            }
            else if ((Button)sender == BtnBreathingBlue)
            {
                UcBreathingColorR.bDoNotTriggerTextChange = true;
                UcBreathingColorR.setValue(0);
                UcBreathingColorG.setValue(0);
                UcBreathingColorB.setValue(255);
                UcBreathingColorR.bDoNotTriggerTextChange = false;
                SetHSLParamsFromRGB(0, 0, 255);
            }
            else if ((Button)sender == BtnColorCycleRed)
            {
                // Color-cycle presets write into the UcColorCycleColor inputs. The triple then
                // goes to ColorCycleCustomSetting rather than SetHSLParamsFromRGB.
                UcColorCycleColorR.bDoNotTriggerTextChange = true;
                UcColorCycleColorR.setValue(255);
                UcColorCycleColorG.setValue(0);
                UcColorCycleColorB.setValue(0);
                UcColorCycleColorR.bDoNotTriggerTextChange = false;
                ColorCycleCustomSetting(255, 0, 0);
            }
            else if ((Button)sender == BtnColorCycleGreen)
            {
                UcColorCycleColorR.bDoNotTriggerTextChange = true;
                UcColorCycleColorR.setValue(0);
                UcColorCycleColorG.setValue(255);
                UcColorCycleColorB.setValue(0);
                UcColorCycleColorR.bDoNotTriggerTextChange = false;
                ColorCycleCustomSetting(0, 255, 0);
            }
            else if ((Button)sender == BtnColorCycleBlue)
            {
                UcColorCycleColorR.bDoNotTriggerTextChange = true;
                UcColorCycleColorR.setValue(0);
                UcColorCycleColorG.setValue(0);
                UcColorCycleColorB.setValue(255);
                UcColorCycleColorR.bDoNotTriggerTextChange = false;
                ColorCycleCustomSetting(0, 0, 255);
            }
            else if ((Button)sender == BtnReactiveRed) // RED 4
            {
                // In the reactive branches, SetHSLParamsFromRGB runs while the R control's
                // bDoNotTriggerTextChange is still true. The flag is only cleared after that call,
                // unlike the other effects.
                UcReactiveColorR.bDoNotTriggerTextChange = true;
                UcReactiveColorR.setValue(255);
                UcReactiveColorG.setValue(0);
                UcReactiveColorB.setValue(0);
                SetHSLParamsFromRGB(255, 0, 0);
                UcReactiveColorR.bDoNotTriggerTextChange = false;
            }
            else if ((Button)sender == BtnReactiveGreen)
            {
                UcReactiveColorR.bDoNotTriggerTextChange = true;
                UcReactiveColorR.setValue(0);
                UcReactiveColorG.setValue(255);
                UcReactiveColorB.setValue(0);
                SetHSLParamsFromRGB(0, 255, 0);
                UcReactiveColorR.bDoNotTriggerTextChange = false;
            }
            else if ((Button)sender == BtnReactiveBlue)
            {
                UcReactiveColorR.bDoNotTriggerTextChange = true;
                UcReactiveColorR.setValue(0);
                UcReactiveColorG.setValue(0);
                UcReactiveColorB.setValue(255);
                SetHSLParamsFromRGB(0, 0, 255);
                UcReactiveColorR.bDoNotTriggerTextChange = false;
            }
        #endregion
        }
        #region "AREA"
        /// <summary>
        /// Handles the CkSync box. Any call enables BtnSave first, even when another checkbox
        /// raised the event. Exceptions are caught and written with OutputDebugString instead of
        /// propagating to the UI.
        /// </summary>
        private void Sync_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                if ((CheckBox)sender == CkSync)
                {
                    if (CkSync.IsChecked == true)
                    {
                        // Syncing checks and disables all three area boxes so no single area can
                        // be picked. It then loads Logo, Wheel and Base settings in that order. If
                        // these boxes also route to AreaEffect_Checked, that handler does nothing
                        // here, because CkSync is already checked.
                        CkLogoArea.IsChecked = true;
                        CkBaseArea.IsChecked = true;
                        CkWheelArea.IsChecked = true;
                        CkLogoArea.IsEnabled = false;
                        CkBaseArea.IsEnabled = false;
                        CkWheelArea.IsEnabled = false;

                        LoadEffectSettings_Logo();
                        LoadEffectSettings_Wheel();
                        LoadEffectSettings_Base();
                    }
                    else
                    {
                        // Unsyncing returns to editing the logo area alone and re-enables all
                        // three area boxes. CkSync is false by now, so if CkLogoArea routes to
                        // AreaEffect_Checked, its logo branch can run during this assignment.
                        CkLogoArea.IsChecked = true;
                        CkBaseArea.IsChecked = false;
                        CkWheelArea.IsChecked = false;
                        CkLogoArea.IsEnabled = true;
                        CkBaseArea.IsEnabled = true;
                        CkWheelArea.IsEnabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Spatha][Lighting][Sync_Checked] Exception: " + ex.Message.ToString());
            }
        }

        #endregion
        #region "CHECK EVENT"
        /// <summary>
        /// Keeps exactly one of Logo, Wheel and Base checked while sync is off. It also restores
        /// that area's saved effect into cbEffect and reloads the editor. BtnSave is enabled on
        /// every call, even when sync is on and nothing else happens.
        /// </summary>
        private void AreaEffect_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                // The comparison with false rules out both true and a null three-state value, so
                // only a definite unchecked CkSync allows per-area selection.
                if (CkSync.IsChecked == false)
                {
                    if ((CheckBox)sender == CkLogoArea)
                    {
                        // Only a box that is now checked triggers the exclusion. Unchecking the
                        // current area leaves no area checked and loads nothing.
                        if (CkLogoArea.IsChecked == true)
                        {
                            CkWheelArea.IsChecked = false;
                            CkBaseArea.IsChecked = false;
                            // Index 1 of each area array is the saved effect index. Setting
                            // SelectedIndex to a new value raises cbEffect_SelectionChanged, which
                            // calls LoadEffectSettings_Logo before the explicit load below. If the
                            // index is unchanged, only the explicit load runs.
                            cbEffect.SelectedIndex = Logo[1];

                            LoadEffectSettings_Logo();
                        }
                    }
                    else if ((CheckBox)sender == CkWheelArea)
                    {
                        if (CkWheelArea.IsChecked == true)
                        {
                            CkLogoArea.IsChecked = false;
                            CkBaseArea.IsChecked = false;
                            // The wheel area takes its effect index from Scroll[1] and then loads
                            // through LoadEffectSettings_Wheel.
                            cbEffect.SelectedIndex = Scroll[1];
                            LoadEffectSettings_Wheel();
                        }
                    }
                    else if ((CheckBox)sender == CkBaseArea)
                    {
                        if (CkBaseArea.IsChecked == true)
                        {
                            CkLogoArea.IsChecked = false;
                            CkWheelArea.IsChecked = false;
                            // The base area takes its effect index from Side[1] and then loads
                            // through LoadEffectSettings_Base.
                            cbEffect.SelectedIndex = Side[1];
                            LoadEffectSettings_Base();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Spatha][Lighting][AreaEffect_Checked] Exception: " + ex.Message.ToString());
            }
        }
        #endregion
        #region "SELECTION CHANGED"
        /// <summary>
        /// Called when the effect combo changes. It marks settings unsaved, refills controls from
        /// Logo, then shows only the canvas for the chosen effect.
        /// </summary>
        private void cbEffect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                // The reload always reads from Logo, whichever area checkbox is selected. It runs
                // before the visibility switch, so values are in place when the canvas appears.
                LoadEffectSettings_Logo();
                // The chained assignment hides all six effect canvases and the random picker's
                // CircleRGB at once. The if-chain below then makes one of them visible. An index
                // outside 0..5, such as -1 or 6, leaves every canvas hidden.
                CvStatic.Visibility = CvBreathing.Visibility = CvColorCycle.Visibility = CvRandom.Visibility = CvReactive.Visibility = CvPower.Visibility = UcRandomColorPicker.CircleRGB.Visibility = Visibility.Hidden;
                if (cbEffect.SelectedIndex == 0) //Static
                    CvStatic.Visibility = Visibility.Visible;
                else if (cbEffect.SelectedIndex == 1) //BREATHING
                    CvBreathing.Visibility = Visibility.Visible;
                else if (cbEffect.SelectedIndex == 2) //COLORCYCLE
                    CvColorCycle.Visibility = Visibility.Visible;
                else if (cbEffect.SelectedIndex == 3) //RANDOM
                    CvRandom.Visibility = Visibility.Visible;
                else if (cbEffect.SelectedIndex == 4)//REACTIVE
                    CvReactive.Visibility = Visibility.Visible;
                else if (cbEffect.SelectedIndex == 5)//POWER
                    CvPower.Visibility = Visibility.Visible;
                // GradientSlider runs after the visibility change on every successful selection
                // change.
                GradientSlider();

            }
            catch (Exception ex)
            {
                OutputDebugString("[EVSATEC][Lighting][Effect_SelectionChanged] Exception: " + ex.Message.ToString());
            }
        }
        #endregion
        #region "LOAD EFFECT  LOGO"
        /// <summary>
        /// Copies the saved logo settings in Logo into the controls for the effect currently chosen
        /// in cbEffect. The switch sets brightness radio buttons and color swatches per effect. The
        /// block after it fills the numeric color inputs of four effects.
        /// </summary>
        private void LoadEffectSettings_Logo()
        {
            try
            {
                // A null Logo returns before any control is touched, so GradientSlider at the end
                // is skipped as well. Callers such as cbEffect_SelectionChanged still continue
                // with their own steps.
                if (Logo == null) return;

                // Effect indexes 0 static, 1 breathing, 2 and 6 color cycle, 3 random, 4 reactive
                // and 5 power each get a branch. Any other index skips straight to the color
                // block.
                switch (cbEffect.SelectedIndex)
                {
                    case 0://Static
                        {
                            // Brightness is stored as a step 0 to 4, mapped to the radio buttons
                            // ending _0, _25, _50, _75 and _100. For example, Logo[4] == 2 checks
                            // the _50 button. A value outside 0..4 checks nothing, leaving the
                            // previous radio choice in place.
                            if (Logo[4] == 0) RBtnStaticBrightness_Wire_0.IsChecked = true;
                            else if (Logo[4] == 1) RBtnStaticBrightness_Wire_25.IsChecked = true;
                            else if (Logo[4] == 2) RBtnStaticBrightness_Wire_50.IsChecked = true;
                            else if (Logo[4] == 3) RBtnStaticBrightness_Wire_75.IsChecked = true;
                            else if (Logo[4] == 4) RBtnStaticBrightness_Wire_100.IsChecked = true;
                            if (Logo[5] == 0) RBtnStaticBrightness_Wireless_0.IsChecked = true;
                            else if (Logo[5] == 1) RBtnStaticBrightness_Wireless_25.IsChecked = true;
                            else if (Logo[5] == 2) RBtnStaticBrightness_Wireless_50.IsChecked = true;
                            else if (Logo[5] == 3) RBtnStaticBrightness_Wireless_75.IsChecked = true;
                            else if (Logo[5] == 4) RBtnStaticBrightness_Wireless_100.IsChecked = true;
                            // Entries are cast to byte for the swatch brush and converted to int
                            // for the HSL call, so both show the same static color from indexes 6,
                            // 7 and 8.
                            S1_color.Background = new SolidColorBrush(Color.FromArgb(255, (byte)Logo[6], (byte)Logo[7], (byte)Logo[8])); SetHSLParamsFromRGB(Convert.ToInt32(Logo[6]), Convert.ToInt32(Logo[7]), Convert.ToInt32(Logo[8]));
                            break;
                        }
                    case 1://Breathing
                        {
                            if (Logo[4] == 0) RBtnBreathingBrightness_Wire_0.IsChecked = true;
                            else if (Logo[4] == 1) RBtnBreathingBrightness_Wire_25.IsChecked = true;
                            else if (Logo[4] == 2) RBtnBreathingBrightness_Wire_50.IsChecked = true;
                            else if (Logo[4] == 3) RBtnBreathingBrightness_Wire_75.IsChecked = true;
                            else if (Logo[4] == 4) RBtnBreathingBrightness_Wire_100.IsChecked = true;
                            if (Logo[5] == 0) RBtnBreathingBrightness_Wireless_0.IsChecked = true;
                            else if (Logo[5] == 1) RBtnBreathingBrightness_Wireless_25.IsChecked = true;
                            else if (Logo[5] == 2) RBtnBreathingBrightness_Wireless_50.IsChecked = true;
                            else if (Logo[5] == 3) RBtnBreathingBrightness_Wireless_75.IsChecked = true;
                            else if (Logo[5] == 4) RBtnBreathingBrightness_Wireless_100.IsChecked = true;
                            // The first breathing swatch is selected and its color (9..11) sent to
                            // the HSL parameters, so editing starts on color 1. Color 2 (12..14)
                            // only updates its swatch.
                            RBtn_B1.IsChecked = true;
                            RBtn_B1.Background = new SolidColorBrush(Color.FromArgb(255, (byte)Logo[9], (byte)Logo[10], (byte)Logo[11]));
                            RBtn_B2.Background = new SolidColorBrush(Color.FromArgb(255, (byte)Logo[12], (byte)Logo[13], (byte)Logo[14]));
                            SetHSLParamsFromRGB(Convert.ToInt32(Logo[9]), Convert.ToInt32(Logo[10]), Convert.ToInt32(Logo[11]));
                            break;
                        }
                    case 2://ColorCycle
                    // Index 6 shares the color-cycle branch, so both indexes fill the same
                    // controls.
                    case 6:
                        {
                            if (Logo[4] == 0) RBtnColorCycleBrightness_Wire_0.IsChecked = true;
                            else if (Logo[4] == 1) RBtnColorCycleBrightness_Wire_25.IsChecked = true;
                            else if (Logo[4] == 2) RBtnColorCycleBrightness_Wire_50.IsChecked = true;
                            else if (Logo[4] == 3) RBtnColorCycleBrightness_Wire_75.IsChecked = true;
                            else if (Logo[4] == 4) RBtnColorCycleBrightness_Wire_100.IsChecked = true;
                            if (Logo[5] == 0) RBtnColorCycleBrightness_Wireless_0.IsChecked = true;
                            else if (Logo[5] == 1) RBtnColorCycleBrightness_Wireless_25.IsChecked = true;
                            else if (Logo[5] == 2) RBtnColorCycleBrightness_Wireless_50.IsChecked = true;
                            else if (Logo[5] == 3) RBtnColorCycleBrightness_Wireless_75.IsChecked = true;
                            else if (Logo[5] == 4) RBtnColorCycleBrightness_Wireless_100.IsChecked = true;
                            // Twelve swatches take consecutive RGB triples starting at index 15.
                            // Swatch n reads 15+3(n-1) to 17+3(n-1); for example, C12 reads
                            // 48..50.
                            C1_color.IsChecked = true;
                            C1_color.Background = new SolidColorBrush(Color.FromArgb(255, (byte)Logo[15], (byte)Logo[16], (byte)Logo[17]));
                            C2_color.Background = new SolidColorBrush(Color.FromArgb(255, (byte)Logo[18], (byte)Logo[19], (byte)Logo[20]));
                            C3_color.Background = new SolidColorBrush(Color.FromArgb(255, (byte)Logo[21], (byte)Logo[22], (byte)Logo[23]));
                            C4_color.Background = new SolidColorBrush(Color.FromArgb(255, (byte)Logo[24], (byte)Logo[25], (byte)Logo[26]));
                            C5_color.Background = new SolidColorBrush(Color.FromArgb(255, (byte)Logo[27], (byte)Logo[28], (byte)Logo[29]));
                            C6_color.Background = new SolidColorBrush(Color.FromArgb(255, (byte)Logo[30], (byte)Logo[31], (byte)Logo[32]));
                            C7_color.Background = new SolidColorBrush(Color.FromArgb(255, (byte)Logo[33], (byte)Logo[34], (byte)Logo[35]));
                            C8_color.Background = new SolidColorBrush(Color.FromArgb(255, (byte)Logo[36], (byte)Logo[37], (byte)Logo[38]));
                            C9_color.Background = new SolidColorBrush(Color.FromArgb(255, (byte)Logo[39], (byte)Logo[40], (byte)Logo[41]));
                            C10_color.Background = new SolidColorBrush(Color.FromArgb(255, (byte)Logo[42], (byte)Logo[43], (byte)Logo[44]));
                            C11_color.Background = new SolidColorBrush(Color.FromArgb(255, (byte)Logo[45], (byte)Logo[46], (byte)Logo[47]));
                            C12_color.Background = new SolidColorBrush(Color.FromArgb(255, (byte)Logo[48], (byte)Logo[49], (byte)Logo[50]));
                            // The whole Logo array is passed on so LoadColorCycleData can read any
                            // further color-cycle fields itself.
                            LoadColorCycleData(Logo);
                            break;
                        }
                    case 4://Reactive
                        {
                            if (Logo[4] == 0) RBtnReactiveBrightness_Wire_0.IsChecked = true;
                            else if (Logo[4] == 1) RBtnReactiveBrightness_Wire_25.IsChecked = true;
                            else if (Logo[4] == 2) RBtnReactiveBrightness_Wire_50.IsChecked = true;
                            else if (Logo[4] == 3) RBtnReactiveBrightness_Wire_75.IsChecked = true;
                            else if (Logo[4] == 4) RBtnReactiveBrightness_Wire_100.IsChecked = true;
                            if (Logo[5] == 0) RBtnReactiveBrightness_Wireless_0.IsChecked = true;
                            else if (Logo[5] == 1) RBtnReactiveBrightness_Wireless_25.IsChecked = true;
                            else if (Logo[5] == 2) RBtnReactiveBrightness_Wireless_50.IsChecked = true;
                            else if (Logo[5] == 3) RBtnReactiveBrightness_Wireless_75.IsChecked = true;
                            else if (Logo[5] == 4) RBtnReactiveBrightness_Wireless_100.IsChecked = true;
                            // The reactive color lives at 51..53, after the last color-cycle
                            // triple.
                            R1_color.Background = new SolidColorBrush(Color.FromArgb(255, (byte)Logo[51], (byte)Logo[52], (byte)Logo[53]));
                            SetHSLParamsFromRGB(Convert.ToInt32(Logo[51]), Convert.ToInt32(Logo[52]), Convert.ToInt32(Logo[53]));
                            break;
                        }
                    // The random and power branches restore only the two brightness steps; they
                    // store no color here.
                    case 3://Random
                        {
                            if (Logo[4] == 0) RBtnRandomBrightness_Wire_0.IsChecked = true;
                            else if (Logo[4] == 1) RBtnRandomBrightness_Wire_25.IsChecked = true;
                            else if (Logo[4] == 2) RBtnRandomBrightness_Wire_50.IsChecked = true;
                            else if (Logo[4] == 3) RBtnRandomBrightness_Wire_75.IsChecked = true;
                            else if (Logo[4] == 4) RBtnRandomBrightness_Wire_100.IsChecked = true;
                            if (Logo[5] == 0) RBtnRandomBrightness_Wireless_0.IsChecked = true;
                            else if (Logo[5] == 1) RBtnRandomBrightness_Wireless_25.IsChecked = true;
                            else if (Logo[5] == 2) RBtnRandomBrightness_Wireless_50.IsChecked = true;
                            else if (Logo[5] == 3) RBtnRandomBrightness_Wireless_75.IsChecked = true;
                            else if (Logo[5] == 4) RBtnRandomBrightness_Wireless_100.IsChecked = true;
                            break;
                        }
                    case 5://Power
                        {
                            if (Logo[4] == 0) RBtnPowerBrightness_Wire_0.IsChecked = true;
                            else if (Logo[4] == 1) RBtnPowerBrightness_Wire_25.IsChecked = true;
                            else if (Logo[4] == 2) RBtnPowerBrightness_Wire_50.IsChecked = true;
                            else if (Logo[4] == 3) RBtnPowerBrightness_Wire_75.IsChecked = true;
                            else if (Logo[4] == 4) RBtnPowerBrightness_Wire_100.IsChecked = true;
                            if (Logo[5] == 0) RBtnPowerBrightness_Wireless_0.IsChecked = true;
                            else if (Logo[5] == 1) RBtnPowerBrightness_Wireless_25.IsChecked = true;
                            else if (Logo[5] == 2) RBtnPowerBrightness_Wireless_50.IsChecked = true;
                            else if (Logo[5] == 3) RBtnPowerBrightness_Wireless_75.IsChecked = true;
                            else if (Logo[5] == 4) RBtnPowerBrightness_Wireless_100.IsChecked = true;
                            break;
                        }
                }
                // COLORS
                if (!((Logo[6] == 0 && Logo[7] == 0 && Logo[8] == 0 && Logo[9] == 0 && Logo[10] == 0 && Logo[11] == 0 && Logo[12] == 0 && Logo[13] == 0 && Logo[14] == 0 && Logo[15] == 0 && Logo[16] == 0 && Logo[17] == 0) &&
                    Logo[1] != 3) || Logo[1] == 5)
                {
                    // This block runs when any of indexes 6..17 is non-zero, or when Logo[1] is 3
                    // or 5. Example: all twelve entries zero with Logo[1] == 0 skips it. The same
                    // zeros with Logo[1] == 3 run it and write zeros into the inputs.
                    UcStaticColorR.bDoNotTriggerTextChange = true;
                    // Each effect's R/G/B inputs are written with the R control's
                    // bDoNotTriggerTextChange raised, as in ColorButton_Click. Here no HSL or
                    // color-cycle call follows the writes.
                    UcStaticColorR.setValue(Logo[6]); UcStaticColorG.setValue(Logo[7]); UcStaticColorB.setValue(Logo[8]);
                    UcStaticColorR.bDoNotTriggerTextChange = false;
                    UcBreathingColorR.bDoNotTriggerTextChange = true;
                    UcBreathingColorR.setValue(Logo[9]); UcBreathingColorG.setValue(Logo[10]); UcBreathingColorB.setValue(Logo[11]);
                    UcBreathingColorR.bDoNotTriggerTextChange = false;
                    UcColorCycleColorR.bDoNotTriggerTextChange = true;
                    // The color-cycle inputs show only the first cycle color (15..17), not the
                    // other eleven.
                    UcColorCycleColorR.setValue(Logo[15]); UcColorCycleColorG.setValue(Logo[16]); UcColorCycleColorB.setValue(Logo[17]);
                    UcColorCycleColorR.bDoNotTriggerTextChange = false;
                    UcReactiveColorR.bDoNotTriggerTextChange = true;
                    // The reactive inputs take 51..53, matching the R1_color swatch set in case 4.
                    UcReactiveColorR.setValue(Logo[51]); UcReactiveColorG.setValue(Logo[52]); UcReactiveColorB.setValue(Logo[53]);
                    UcReactiveColorR.bDoNotTriggerTextChange = false;
                }
                // GradientSlider runs after all controls are filled, whichever branch ran. It is
                // skipped only by the null return or an exception.
                GradientSlider();
            }
            catch (Exception ex)
            {
                // Any failure, such as an index past the end of Logo or a null control, aborts the
                // rest of the load. The exception is only logged through OutputDebugString, so
                // controls filled before the failure keep their new values.
                OutputDebugString("[Spatha][Lighting][LoadEffectSettings_Logo] Exception: " + ex.Message.ToString());
            }
        }
        #endregion
    }
}
