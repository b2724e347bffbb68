/*
 * Copies lighting settings read as byte arrays for three zones (logo, scroll wheel, side buttons)
 * into the lighting page's radio buttons, colour swatches, RGB inputs and a colour-cycle gradient.
 * LoadEffectSettings is the entry point: it stores the three arrays in the Logo, Scroll and Side
 * fields, caches some logo colours, picks the effect in cbEffect from byte 1 of the logo array and
 * hands off to the logo loader. The wheel and side-button loaders read the stored Scroll and Side
 * arrays with the same byte layout and branch on whatever effect cbEffect currently shows, so they
 * do nothing useful until the arrays have been stored. That layout is byte 1 effect code, bytes 4
 * and 5 brightness steps, bytes 6–8 static colour, 9–14 two breathing colours, 15–50 twelve cycle
 * colours and 51–53 reactive colour. Each loader catches its own exceptions and only logs them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Net;
using System.Resources;


using System.Management;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using System.Windows.Threading;

namespace Spatha
{
    /// <summary>
    /// LightingPage.xaml 的交互逻辑 
    /// </summary>
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Fills the effect controls from the Scroll array. The branch comes from
        /// cbEffect.SelectedIndex, not from Scroll[1], so the wheel's bytes are shown under
        /// whichever effect is selected at call time. A Scroll array shorter than 54 bytes throws
        /// IndexOutOfRangeException for the branches and the shared colour block that read the
        /// higher bytes. The exception is caught below, so controls set before the failing read
        /// keep their new values and the rest keep their old ones.
        /// </summary>
        private void LoadEffectSettings_Wheel()
        {
            // Every failure is swallowed and sent to OutputDebugString, so the caller gets no
            // signal that loading stopped partway.
            try
            {
                // Scroll is null until LoadEffectSettings has stored the wheel array, so an early
                // call changes nothing on the page.
                if (Scroll == null)
                    return;

                // Index 6 shares the colour-cycle branch with 2. Any index without a case,
                // including the -1 that LoadEffectSettings leaves when the effect code is above 6,
                // skips straight to the shared colour block after the switch.
                switch (cbEffect.SelectedIndex)
                {
                    #region Static Effect
                    // Static effect: brightness radios from bytes 4 and 5, then the single static
                    // colour from bytes 6–8.
                    case 0:

                        // Byte 4 holds a brightness step from 0x00 to 0x04, mapped to the _0, _25,
                        // _50, _75 and _100 radios. For example, 0x02 checks
                        // RBtnStaticBrightness_Wire_50. A value above 0x04 matches no branch and
                        // leaves the radio group as it was.
                        if (Scroll[4] == 0x00)  /// Static Brightness Setting
                        {
                            RBtnStaticBrightness_Wire_0.IsChecked = true;
                        }
                        else if (Scroll[4] == 0x01)
                        {
                            RBtnStaticBrightness_Wire_25.IsChecked = true;
                        }
                        else if (Scroll[4] == 0x02)
                        {
                            RBtnStaticBrightness_Wire_50.IsChecked = true;
                        }
                        else if (Scroll[4] == 0x03)
                        {
                            RBtnStaticBrightness_Wire_75.IsChecked = true;
                        }
                        else if (Scroll[4] == 0x04)
                        {
                            RBtnStaticBrightness_Wire_100.IsChecked = true;
                        }

                        // Byte 5 uses the same 0–4 step scale for the Wireless radio group,
                        // checked independently of byte 4.
                        if (Scroll[5] == 0x00)  /// Static Brightness Setting
                        {
                            RBtnStaticBrightness_Wireless_0.IsChecked = true;
                        }
                        else if (Scroll[5] == 0x01)
                        {
                            RBtnStaticBrightness_Wireless_25.IsChecked = true;
                        }
                        else if (Scroll[5] == 0x02)
                        {
                            RBtnStaticBrightness_Wireless_50.IsChecked = true;
                        }
                        else if (Scroll[5] == 0x03)
                        {
                            RBtnStaticBrightness_Wireless_75.IsChecked = true;
                        }
                        else if (Scroll[5] == 0x04)
                        {
                            RBtnStaticBrightness_Wireless_100.IsChecked = true;
                        }

                        // Alpha is forced to 0xFF, so the swatch is always opaque whatever the
                        // three colour bytes hold.
                        S1_color.Background = new SolidColorBrush(Color.FromArgb(0xFF, Scroll[6], Scroll[7], Scroll[8]));
                        // The same three bytes are passed on as ints. Convert.ToInt32 on a byte
                        // only widens it, so each argument stays in 0–255.
                        SetHSLParamsFromRGB(Convert.ToInt32(Scroll[6]), Convert.ToInt32(Scroll[7]), Convert.ToInt32(Scroll[8]));

                        break;
                    #endregion
                    #region Breathing Effect
                    // Breathing effect: the two breathing colours occupy bytes 9–11 and 12–14.
                    case 1:


                        // Same 0–4 step mapping as the static branch, applied to the breathing
                        // radio groups.
                        if (Scroll[4] == 0x00)  /// BreathingBrightness Setting
                        {
                            RBtnBreathingBrightness_Wire_0.IsChecked = true;
                        }
                        else if (Scroll[4] == 0x01)
                        {
                            RBtnBreathingBrightness_Wire_25.IsChecked = true;
                        }
                        else if (Scroll[4] == 0x02)
                        {
                            RBtnBreathingBrightness_Wire_50.IsChecked = true;
                        }
                        else if (Scroll[4] == 0x03)
                        {
                            RBtnBreathingBrightness_Wire_75.IsChecked = true;
                        }
                        else if (Scroll[4] == 0x04)
                        {
                            RBtnBreathingBrightness_Wire_100.IsChecked = true;
                        }

                        if (Scroll[5] == 0x00)  /// BreathingBrightness Setting
                        {
                            RBtnBreathingBrightness_Wireless_0.IsChecked = true;
                        }
                        else if (Scroll[5] == 0x01)
                        {
                            RBtnBreathingBrightness_Wireless_25.IsChecked = true;
                        }
                        else if (Scroll[5] == 0x02)
                        {
                            RBtnBreathingBrightness_Wireless_50.IsChecked = true;
                        }
                        else if (Scroll[5] == 0x03)
                        {
                            RBtnBreathingBrightness_Wireless_75.IsChecked = true;
                        }
                        else if (Scroll[5] == 0x04)
                        {
                            RBtnBreathingBrightness_Wireless_100.IsChecked = true;
                        }

                        // The first colour's button is checked before the backgrounds are set,
                        // matching the HSL values loaded two lines below from that same first
                        // colour.
                        RBtn_B1.IsChecked = true;

                        // B1 takes bytes 9–11 and B2 takes bytes 12–14. Only the first colour is
                        // fed to SetHSLParamsFromRGB.
                        RBtn_B1.Background = new SolidColorBrush(Color.FromArgb(0xFF, Scroll[9], Scroll[10], Scroll[11]));
                        RBtn_B2.Background = new SolidColorBrush(Color.FromArgb(0xFF, Scroll[12], Scroll[13], Scroll[14]));

                        // HSL parameters follow the first breathing colour only. The second colour
                        // reaches the page only as RBtn_B2's background.
                        SetHSLParamsFromRGB(Convert.ToInt32(Scroll[9]), Convert.ToInt32(Scroll[10]), Convert.ToInt32(Scroll[11]));

                        break;
                    #endregion
                    #region ColorCycle Effect
                    // Colour-cycle effect, reached for index 2 and also for index 6, which shares
                    // this exact handling.
                    case 2:
                    case 6:
                        // Same brightness step mapping, applied to the colour-cycle radio groups.
                        if (Scroll[4] == 0x00)  /// ColorCycleBrightness Setting
                        {
                            RBtnColorCycleBrightness_Wire_0.IsChecked = true;
                        }
                        else if (Scroll[4] == 0x01)
                        {
                            RBtnColorCycleBrightness_Wire_25.IsChecked = true;
                        }
                        else if (Scroll[4] == 0x02)
                        {
                            RBtnColorCycleBrightness_Wire_50.IsChecked = true;
                        }
                        else if (Scroll[4] == 0x03)
                        {
                            RBtnColorCycleBrightness_Wire_75.IsChecked = true;
                        }
                        else if (Scroll[4] == 0x04)
                        {
                            RBtnColorCycleBrightness_Wire_100.IsChecked = true;
                        }

                        if (Scroll[5] == 0x00)  /// ColorCycleBrightness Setting
                        {
                            RBtnColorCycleBrightness_Wireless_0.IsChecked = true;
                        }
                        else if (Scroll[5] == 0x01)
                        {
                            RBtnColorCycleBrightness_Wireless_25.IsChecked = true;
                        }
                        else if (Scroll[5] == 0x02)
                        {
                            RBtnColorCycleBrightness_Wireless_50.IsChecked = true;
                        }
                        else if (Scroll[5] == 0x03)
                        {
                            RBtnColorCycleBrightness_Wireless_75.IsChecked = true;
                        }
                        else if (Scroll[5] == 0x04)
                        {
                            RBtnColorCycleBrightness_Wireless_100.IsChecked = true;
                        }

                        // C1 is checked as the active swatch, and its colour is the first triple
                        // at bytes 15–17.
                        C1_color.IsChecked = true;

                        // Swatch n reads bytes 15 + (n−1)·3 to 17 + (n−1)·3. For example, C5 reads
                        // bytes 27, 28 and 29, and C12 reads 48–50, the last cycle colour.
                        C1_color.Background = new SolidColorBrush(Color.FromArgb(0xFF, Scroll[15], Scroll[16], Scroll[17]));
                        C2_color.Background = new SolidColorBrush(Color.FromArgb(0xFF, Scroll[18], Scroll[19], Scroll[20]));
                        C3_color.Background = new SolidColorBrush(Color.FromArgb(0xFF, Scroll[21], Scroll[22], Scroll[23]));
                        C4_color.Background = new SolidColorBrush(Color.FromArgb(0xFF, Scroll[24], Scroll[25], Scroll[26]));
                        C5_color.Background = new SolidColorBrush(Color.FromArgb(0xFF, Scroll[27], Scroll[28], Scroll[29]));
                        C6_color.Background = new SolidColorBrush(Color.FromArgb(0xFF, Scroll[30], Scroll[31], Scroll[32]));
                        C7_color.Background = new SolidColorBrush(Color.FromArgb(0xFF, Scroll[33], Scroll[34], Scroll[35]));
                        C8_color.Background = new SolidColorBrush(Color.FromArgb(0xFF, Scroll[36], Scroll[37], Scroll[38]));
                        C9_color.Background = new SolidColorBrush(Color.FromArgb(0xFF, Scroll[39], Scroll[40], Scroll[41]));
                        C10_color.Background = new SolidColorBrush(Color.FromArgb(0xFF, Scroll[42], Scroll[43], Scroll[44]));
                        C11_color.Background = new SolidColorBrush(Color.FromArgb(0xFF, Scroll[45], Scroll[46], Scroll[47]));
                        C12_color.Background = new SolidColorBrush(Color.FromArgb(0xFF, Scroll[48], Scroll[49], Scroll[50]));

                        // Re-reads the same 36 bytes to cache them and rebuild the gradient
                        // rectangle, so the swatches and the gradient show identical colours.
                        LoadColorCycleData(Scroll);

                        break;
                    #endregion
                    #region Reactive Effect
                    // Reactive effect: its single colour lives at bytes 51–53, the highest bytes
                    // any branch reads, so this case needs at least 54 bytes.
                    case 4:

                        if (Scroll[4] == 0x00)  /// ReactiveBrightness Setting
                        {
                            RBtnReactiveBrightness_Wire_0.IsChecked = true;
                        }
                        else if (Scroll[4] == 0x01)
                        {
                            RBtnReactiveBrightness_Wire_25.IsChecked = true;
                        }
                        else if (Scroll[4] == 0x02)
                        {
                            RBtnReactiveBrightness_Wire_50.IsChecked = true;
                        }
                        else if (Scroll[4] == 0x03)
                        {
                            RBtnReactiveBrightness_Wire_75.IsChecked = true;
                        }
                        else if (Scroll[4] == 0x04)
                        {
                            RBtnReactiveBrightness_Wire_100.IsChecked = true;
                        }

                        if (Scroll[5] == 0x00)  /// ReactiveBrightness Setting
                        {
                            RBtnReactiveBrightness_Wireless_0.IsChecked = true;
                        }
                        else if (Scroll[5] == 0x01)
                        {
                            RBtnReactiveBrightness_Wireless_25.IsChecked = true;
                        }
                        else if (Scroll[5] == 0x02)
                        {
                            RBtnReactiveBrightness_Wireless_50.IsChecked = true;
                        }
                        else if (Scroll[5] == 0x03)
                        {
                            RBtnReactiveBrightness_Wireless_75.IsChecked = true;
                        }
                        else if (Scroll[5] == 0x04)
                        {
                            RBtnReactiveBrightness_Wireless_100.IsChecked = true;
                        }

                        // Opaque swatch from bytes 51–53, and the same bytes drive the HSL
                        // parameters next.
                        R1_color.Background = new SolidColorBrush(Color.FromArgb(0xFF, Scroll[51], Scroll[52], Scroll[53]));

                        SetHSLParamsFromRGB(Convert.ToInt32(Scroll[51]), Convert.ToInt32(Scroll[52]), Convert.ToInt32(Scroll[53]));

                        break;
                    #endregion
                    #region Random Effect
                    // Random effect: only brightness is loaded. No swatch or HSL state is touched
                    // in this branch.
                    case 3:

                        if (Scroll[4] == 0x00)  /// RandomBrightness Setting
                        {
                            RBtnRandomBrightness_Wire_0.IsChecked = true;
                        }
                        else if (Scroll[4] == 0x01)
                        {
                            RBtnRandomBrightness_Wire_25.IsChecked = true;
                        }
                        else if (Scroll[4] == 0x02)
                        {
                            RBtnRandomBrightness_Wire_50.IsChecked = true;
                        }
                        else if (Scroll[4] == 0x03)
                        {
                            RBtnRandomBrightness_Wire_75.IsChecked = true;
                        }
                        else if (Scroll[4] == 0x04)
                        {
                            RBtnRandomBrightness_Wire_100.IsChecked = true;
                        }

                        if (Scroll[5] == 0x00)  /// RandomBrightness Setting
                        {
                            RBtnRandomBrightness_Wireless_0.IsChecked = true;
                        }
                        else if (Scroll[5] == 0x01)
                        {
                            RBtnRandomBrightness_Wireless_25.IsChecked = true;
                        }
                        else if (Scroll[5] == 0x02)
                        {
                            RBtnRandomBrightness_Wireless_50.IsChecked = true;
                        }
                        else if (Scroll[5] == 0x03)
                        {
                            RBtnRandomBrightness_Wireless_75.IsChecked = true;
                        }
                        else if (Scroll[5] == 0x04)
                        {
                            RBtnRandomBrightness_Wireless_100.IsChecked = true;
                        }
                        break;
                    #endregion
                    #region PowerOn Effect
                    // Power-on effect: like random, only the two brightness radio groups are set.
                    case 5:
                        if (Scroll[4] == 0x00)  /// PowerBrightness Setting
                        {
                            RBtnPowerBrightness_Wire_0.IsChecked = true;
                        }
                        else if (Scroll[4] == 0x01)
                        {
                            RBtnPowerBrightness_Wire_25.IsChecked = true;
                        }
                        else if (Scroll[4] == 0x02)
                        {
                            RBtnPowerBrightness_Wire_50.IsChecked = true;
                        }
                        else if (Scroll[4] == 0x03)
                        {
                            RBtnPowerBrightness_Wire_75.IsChecked = true;
                        }
                        else if (Scroll[4] == 0x04)
                        {
                            RBtnPowerBrightness_Wire_100.IsChecked = true;
                        }

                        if (Scroll[5] == 0x00)  /// PowerBrightness Setting
                        {
                            RBtnPowerBrightness_Wireless_0.IsChecked = true;
                        }
                        else if (Scroll[5] == 0x01)
                        {
                            RBtnPowerBrightness_Wireless_25.IsChecked = true;
                        }
                        else if (Scroll[5] == 0x02)
                        {
                            RBtnPowerBrightness_Wireless_50.IsChecked = true;
                        }
                        else if (Scroll[5] == 0x03)
                        {
                            RBtnPowerBrightness_Wireless_75.IsChecked = true;
                        }
                        else if (Scroll[5] == 0x04)
                        {
                            RBtnPowerBrightness_Wireless_100.IsChecked = true;
                        }
                        break;
                        #endregion
                }
                // Decides whether to push colours into the RGB input controls. Expanded, the
                // condition is true when any of bytes 6–17 is non-zero, or byte 1 is 3, or byte 1
                // is 5. The block is skipped only when bytes 6–17 are all zero and byte 1 is
                // neither 3 nor 5. For example, an all-zero colour area with effect code 0 leaves
                // the RGB inputs unchanged, while the same bytes with code 3 load zeros into them.
                // Bytes 12–14 count toward the check even though the block never writes them, and
                // bytes 51–53 do not count although the block writes them.
                if (!(Scroll[6] == 0x00 && Scroll[7] == 0x00 && Scroll[8] == 0x00 &&
                    Scroll[9] == 0x00 && Scroll[10] == 0x00 && Scroll[11] == 0x00 &&
                    Scroll[12] == 0x00 && Scroll[13] == 0x00 && Scroll[14] == 0x00 &&
                    Scroll[15] == 0x00 && Scroll[16] == 0x00 && Scroll[17] == 0x00 &&
                    Scroll[1] != 3) || Scroll[1] == 0x05)
                {
                    // bDoNotTriggerTextChange is raised on the R control only. It stays true while
                    // R, G and B are written and is cleared right after the B write, so the three
                    // writes happen inside one raised window.
                    UcStaticColorR.bDoNotTriggerTextChange = true;
                    UcStaticColorR.setValue(Scroll[6]);
                    UcStaticColorG.setValue(Scroll[7]);
                    UcStaticColorB.setValue(Scroll[8]);
                    UcStaticColorR.bDoNotTriggerTextChange = false;

                    // Breathing inputs receive only the first breathing colour, bytes 9–11. The
                    // second colour has no RGB inputs here.
                    UcBreathingColorR.bDoNotTriggerTextChange = true;
                    UcBreathingColorR.setValue(Scroll[9]);
                    UcBreathingColorG.setValue(Scroll[10]);
                    UcBreathingColorB.setValue(Scroll[11]);
                    UcBreathingColorR.bDoNotTriggerTextChange = false;

                    // Colour-cycle inputs show the first cycle colour, bytes 15–17, the same one
                    // C1 displays.
                    UcColorCycleColorR.bDoNotTriggerTextChange = true;
                    UcColorCycleColorR.setValue(Scroll[15]);
                    UcColorCycleColorG.setValue(Scroll[16]);
                    UcColorCycleColorB.setValue(Scroll[17]);
                    UcColorCycleColorR.bDoNotTriggerTextChange = false;

                    // Reactive inputs are written from bytes 51–53 whenever the block runs,
                    // regardless of which effect branch was taken.
                    UcReactiveColorR.bDoNotTriggerTextChange = true;
                    UcReactiveColorR.setValue(Scroll[51]);
                    UcReactiveColorG.setValue(Scroll[52]);
                    UcReactiveColorB.setValue(Scroll[53]);
                    UcReactiveColorR.bDoNotTriggerTextChange = false;
                }

                // Runs after every switch branch and after the conditional colour block, including
                // when neither changed anything.
                GradientSlider();

            }
            catch (Exception ex)
            {
                // The message tag names this method, which keeps its log lines apart from those of
                // the side-button and entry loaders.
                OutputDebugString("[Spatha][Lighting][LoadEffectSettings_Wheel] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Same procedure as the scroll-wheel loader, applied to the Side array. Every byte index,
        /// branch and control is the same, so the last loaded zone's values are what the shared
        /// controls show.
        /// </summary>
        private void LoadEffectSettings_Base()
        {
            try
            {
                // Side stays null until LoadEffectSettings stores the side-button array, and in
                // that case this returns with the page unchanged.
                if (Side == null)
                    return;

                // Branch choice again follows the current cbEffect selection, not Side[1]. Side[1]
                // matters only in the colour-input check after the switch.
                switch (cbEffect.SelectedIndex)
                {
                        #region Static Effect
                    case 0:

                        // Byte 4 step 0x00–0x04 selects the _0 to _100 wired radio. For example,
                        // 0x04 checks RBtnStaticBrightness_Wire_100, and anything above 0x04
                        // leaves the group untouched.
                        if (Side[4] == 0x00)  /// Static Brightness Setting
                        {
                            RBtnStaticBrightness_Wire_0.IsChecked = true;

                        }
                        else if (Side[4] == 0x01)
                        {
                            RBtnStaticBrightness_Wire_25.IsChecked = true;
                        }
                        else if (Side[4] == 0x02)
                        {
                            RBtnStaticBrightness_Wire_50.IsChecked = true;
                        }
                        else if (Side[4] == 0x03)
                        {
                            RBtnStaticBrightness_Wire_75.IsChecked = true;
                        }
                        else if (Side[4] == 0x04)
                        {
                            RBtnStaticBrightness_Wire_100.IsChecked = true;
                        }

                        if (Side[5] == 0x00)  /// Static Brightness Setting
                        {
                            RBtnStaticBrightness_Wireless_0.IsChecked = true;

                        }
                        else if (Side[5] == 0x01)
                        {
                            RBtnStaticBrightness_Wireless_25.IsChecked = true;
                        }
                        else if (Side[5] == 0x02)
                        {
                            RBtnStaticBrightness_Wireless_50.IsChecked = true;
                        }
                        else if (Side[5] == 0x03)
                        {
                            RBtnStaticBrightness_Wireless_75.IsChecked = true;
                        }
                        else if (Side[5] == 0x04)
                        {
                            RBtnStaticBrightness_Wireless_100.IsChecked = true;
                        }

                        // Static colour comes from Side bytes 6–8, drawn opaque and also converted
                        // to int for the HSL parameters.
                        S1_color.Background = new SolidColorBrush(Color.FromArgb(0xFF, Side[6], Side[7], Side[8]));
                        SetHSLParamsFromRGB(Convert.ToInt32(Side[6]), Convert.ToInt32(Side[7]), Convert.ToInt32(Side[8]));

                        break;
                        #endregion
                        #region Breathing Effect
                    // Breathing branch: two colour triples at bytes 9–11 and 12–14, with
                    // brightness in bytes 4 and 5.
                    case 1:


                        if (Side[4] == 0x00)  /// BreathingBrightness Setting
                        {
                            RBtnBreathingBrightness_Wire_0.IsChecked = true;
                        }
                        else if (Side[4] == 0x01)
                        {
                            RBtnBreathingBrightness_Wire_25.IsChecked = true;
                        }
                        else if (Side[4] == 0x02)
                        {
                            RBtnBreathingBrightness_Wire_50.IsChecked = true;
                        }
                        else if (Side[4] == 0x03)
                        {
                            RBtnBreathingBrightness_Wire_75.IsChecked = true;
                        }
                        else if (Side[4] == 0x04)
                        {
                            RBtnBreathingBrightness_Wire_100.IsChecked = true;
                        }

                        if (Side[5] == 0x00)  /// BreathingBrightness Setting
                        {
                            RBtnBreathingBrightness_Wireless_0.IsChecked = true;
                        }
                        else if (Side[5] == 0x01)
                        {
                            RBtnBreathingBrightness_Wireless_25.IsChecked = true;
                        }
                        else if (Side[5] == 0x02)
                        {
                            RBtnBreathingBrightness_Wireless_50.IsChecked = true;
                        }
                        else if (Side[5] == 0x03)
                        {
                            RBtnBreathingBrightness_Wireless_75.IsChecked = true;
                        }
                        else if (Side[5] == 0x04)
                        {
                            RBtnBreathingBrightness_Wireless_100.IsChecked = true;
                        }

                        // Selects the first breathing colour button, whose background and HSL
                        // values both come from bytes 9–11.
                        RBtn_B1.IsChecked = true;

                        RBtn_B1.Background = new SolidColorBrush(Color.FromArgb(0xFF, Side[9], Side[10], Side[11]));
                        RBtn_B2.Background = new SolidColorBrush(Color.FromArgb(0xFF, Side[12], Side[13], Side[14]));

                        SetHSLParamsFromRGB(Convert.ToInt32(Side[9]), Convert.ToInt32(Side[10]), Convert.ToInt32(Side[11]));

                        break;
                        #endregion
                        #region ColorCycle Effect
                    // Index 6 falls into the same colour-cycle handling as index 2.
                    case 2:
                    case 6:
                        if (Side[4] == 0x00)  /// ColorCycleBrightness Setting
                        {
                            RBtnColorCycleBrightness_Wire_0.IsChecked = true;
                        }
                        else if (Side[4] == 0x01)
                        {
                            RBtnColorCycleBrightness_Wire_25.IsChecked = true;
                        }
                        else if (Side[4] == 0x02)
                        {
                            RBtnColorCycleBrightness_Wire_50.IsChecked = true;
                        }
                        else if (Side[4] == 0x03)
                        {
                            RBtnColorCycleBrightness_Wire_75.IsChecked = true;
                        }
                        else if (Side[4] == 0x04)
                        {
                            RBtnColorCycleBrightness_Wire_100.IsChecked = true;
                        }

                        if (Side[5] == 0x00)  /// ColorCycleBrightness Setting
                        {
                            RBtnColorCycleBrightness_Wireless_0.IsChecked = true;
                        }
                        else if (Side[5] == 0x01)
                        {
                            RBtnColorCycleBrightness_Wireless_25.IsChecked = true;
                        }
                        else if (Side[5] == 0x02)
                        {
                            RBtnColorCycleBrightness_Wireless_50.IsChecked = true;
                        }
                        else if (Side[5] == 0x03)
                        {
                            RBtnColorCycleBrightness_Wireless_75.IsChecked = true;
                        }
                        else if (Side[5] == 0x04)
                        {
                            RBtnColorCycleBrightness_Wireless_100.IsChecked = true;
                        }

                        C1_color.IsChecked = true;

                        // Twelve swatches, three bytes each, starting at byte 15. For example, C9
                        // is 15 + 8·3 = 39, so it reads bytes 39–41.
                        C1_color.Background = new SolidColorBrush(Color.FromArgb(0xFF, Side[15], Side[16], Side[17]));
                        C2_color.Background = new SolidColorBrush(Color.FromArgb(0xFF, Side[18], Side[19], Side[20]));
                        C3_color.Background = new SolidColorBrush(Color.FromArgb(0xFF, Side[21], Side[22], Side[23]));
                        C4_color.Background = new SolidColorBrush(Color.FromArgb(0xFF, Side[24], Side[25], Side[26]));
                        C5_color.Background = new SolidColorBrush(Color.FromArgb(0xFF, Side[27], Side[28], Side[29]));
                        C6_color.Background = new SolidColorBrush(Color.FromArgb(0xFF, Side[30], Side[31], Side[32]));
                        C7_color.Background = new SolidColorBrush(Color.FromArgb(0xFF, Side[33], Side[34], Side[35]));
                        C8_color.Background = new SolidColorBrush(Color.FromArgb(0xFF, Side[36], Side[37], Side[38]));
                        C9_color.Background = new SolidColorBrush(Color.FromArgb(0xFF, Side[39], Side[40], Side[41]));
                        C10_color.Background = new SolidColorBrush(Color.FromArgb(0xFF, Side[42], Side[43], Side[44]));
                        C11_color.Background = new SolidColorBrush(Color.FromArgb(0xFF, Side[45], Side[46], Side[47]));
                        C12_color.Background = new SolidColorBrush(Color.FromArgb(0xFF, Side[48], Side[49], Side[50]));

                        // Caches the Side cycle colours and repaints the shared gradient
                        // rectangle, replacing whatever an earlier zone left there.
                        LoadColorCycleData(Side);

                        break;
                        #endregion
                        #region Reactive Effect
                    // Reactive branch reads bytes 51–53, so Side must hold at least 54 bytes here
                    // or the catch below is reached.
                    case 4:

                        if (Side[4] == 0x00)  /// ReactiveBrightness Setting
                        {
                            RBtnReactiveBrightness_Wire_0.IsChecked = true;
                        }
                        else if (Side[4] == 0x01)
                        {
                            RBtnReactiveBrightness_Wire_25.IsChecked = true;
                        }
                        else if (Side[4] == 0x02)
                        {
                            RBtnReactiveBrightness_Wire_50.IsChecked = true;
                        }
                        else if (Side[4] == 0x03)
                        {
                            RBtnReactiveBrightness_Wire_75.IsChecked = true;
                        }
                        else if (Side[4] == 0x04)
                        {
                            RBtnReactiveBrightness_Wire_100.IsChecked = true;
                        }

                        if (Side[5] == 0x00)  /// ReactiveBrightness Setting
                        {
                            RBtnReactiveBrightness_Wireless_0.IsChecked = true;
                        }
                        else if (Side[5] == 0x01)
                        {
                            RBtnReactiveBrightness_Wireless_25.IsChecked = true;
                        }
                        else if (Side[5] == 0x02)
                        {
                            RBtnReactiveBrightness_Wireless_50.IsChecked = true;
                        }
                        else if (Side[5] == 0x03)
                        {
                            RBtnReactiveBrightness_Wireless_75.IsChecked = true;
                        }
                        else if (Side[5] == 0x04)
                        {
                            RBtnReactiveBrightness_Wireless_100.IsChecked = true;
                        }

                        // The reactive swatch and the HSL parameters both take bytes 51–53.
                        R1_color.Background = new SolidColorBrush(Color.FromArgb(0xFF, Side[51], Side[52], Side[53]));

                        SetHSLParamsFromRGB(Convert.ToInt32(Side[51]), Convert.ToInt32(Side[52]), Convert.ToInt32(Side[53]));

                        break;
                        #endregion
                        #region Random Effect
                    // Random effect sets brightness radios only.
                    case 3:

                        if (Side[4] == 0x00)  /// RandomBrightness Setting
                        {
                            RBtnRandomBrightness_Wire_0.IsChecked = true;
                        }
                        else if (Side[4] == 0x01)
                        {
                            RBtnRandomBrightness_Wire_25.IsChecked = true;
                        }
                        else if (Side[4] == 0x02)
                        {
                            RBtnRandomBrightness_Wire_50.IsChecked = true;
                        }
                        else if (Side[4] == 0x03)
                        {
                            RBtnRandomBrightness_Wire_75.IsChecked = true;
                        }
                        else if (Side[4] == 0x04)
                        {
                            RBtnRandomBrightness_Wire_100.IsChecked = true;
                        }

                        if (Side[5] == 0x00)  /// RandomBrightness Setting
                        {
                            RBtnRandomBrightness_Wireless_0.IsChecked = true;
                        }
                        else if (Side[5] == 0x01)
                        {
                            RBtnRandomBrightness_Wireless_25.IsChecked = true;
                        }
                        else if (Side[5] == 0x02)
                        {
                            RBtnRandomBrightness_Wireless_50.IsChecked = true;
                        }
                        else if (Side[5] == 0x03)
                        {
                            RBtnRandomBrightness_Wireless_75.IsChecked = true;
                        }
                        else if (Side[5] == 0x04)
                        {
                            RBtnRandomBrightness_Wireless_100.IsChecked = true;
                        }
                        break;
                        #endregion
                        #region PowerOn Effect
                    // Power-on effect sets brightness radios only.
                    case 5:
                        if (Side[4] == 0x00)  /// PowerBrightness Setting
                        {
                            RBtnPowerBrightness_Wire_0.IsChecked = true;
                        }
                        else if (Side[4] == 0x01)
                        {
                            RBtnPowerBrightness_Wire_25.IsChecked = true;
                        }
                        else if (Side[4] == 0x02)
                        {
                            RBtnPowerBrightness_Wire_50.IsChecked = true;
                        }
                        else if (Side[4] == 0x03)
                        {
                            RBtnPowerBrightness_Wire_75.IsChecked = true;
                        }
                        else if (Side[4] == 0x04)
                        {
                            RBtnPowerBrightness_Wire_100.IsChecked = true;
                        }

                        if (Side[5] == 0x00)  /// PowerBrightness Setting
                        {
                            RBtnPowerBrightness_Wireless_0.IsChecked = true;
                        }
                        else if (Side[5] == 0x01)
                        {
                            RBtnPowerBrightness_Wireless_25.IsChecked = true;
                        }
                        else if (Side[5] == 0x02)
                        {
                            RBtnPowerBrightness_Wireless_50.IsChecked = true;
                        }
                        else if (Side[5] == 0x03)
                        {
                            RBtnPowerBrightness_Wireless_75.IsChecked = true;
                        }
                        else if (Side[5] == 0x04)
                        {
                            RBtnPowerBrightness_Wireless_100.IsChecked = true;
                        }
                        break;
                        #endregion
                }
                // Skipped only when Side bytes 6–17 are all zero and Side[1] is neither 3 nor 5.
                // Any non-zero colour byte in that range, or either of those two codes, lets the
                // inputs load.
                if (!(Side[6] == 0x00 && Side[7] == 0x00 && Side[8] == 0x00 &&
                    Side[9] == 0x00 && Side[10] == 0x00 && Side[11] == 0x00 &&
                    Side[12] == 0x00 && Side[13] == 0x00 && Side[14] == 0x00 &&
                    Side[15] == 0x00 && Side[16] == 0x00 && Side[17] == 0x00 &&
                    Side[1] != 3) || Side[1] == 0x05)
                {
                    // The R control's flag is held true across the three writes, then cleared.
                    UcStaticColorR.bDoNotTriggerTextChange = true;
                    UcStaticColorR.setValue(Side[6]);
                    UcStaticColorG.setValue(Side[7]);
                    UcStaticColorB.setValue(Side[8]);
                    UcStaticColorR.bDoNotTriggerTextChange = false;

                    UcBreathingColorR.bDoNotTriggerTextChange = true;
                    UcBreathingColorR.setValue(Side[9]);
                    UcBreathingColorG.setValue(Side[10]);
                    UcBreathingColorB.setValue(Side[11]);
                    UcBreathingColorR.bDoNotTriggerTextChange = false;

                    UcColorCycleColorR.bDoNotTriggerTextChange = true;
                    UcColorCycleColorR.setValue(Side[15]);
                    UcColorCycleColorG.setValue(Side[16]);
                    UcColorCycleColorB.setValue(Side[17]);
                    UcColorCycleColorR.bDoNotTriggerTextChange = false;

                    // Reactive RGB inputs take bytes 51–53 even though those bytes play no part in
                    // the condition above.
                    UcReactiveColorR.bDoNotTriggerTextChange = true;
                    UcReactiveColorR.setValue(Side[51]);
                    UcReactiveColorG.setValue(Side[52]);
                    UcReactiveColorB.setValue(Side[53]);
                    UcReactiveColorR.bDoNotTriggerTextChange = false;
                }

                // Called on every successful pass, whether or not the colour inputs were updated.
                GradientSlider();

            }
            catch (Exception ex)
            {
                // Failures such as a short Side array end here, leaving the page partly updated.
                OutputDebugString("[Spatha][Lighting][LoadEffectSettings_Base] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Entry point for a new set of device settings. The three arrays are stored by reference
        /// in the Logo, Scroll and Side fields, and the other loaders later read those fields. Only
        /// the logo loader is called from here, so the wheel and side-button views are not
        /// refreshed by this method.
        /// </summary>
        public void LoadEffectSettings(byte[] byteLightingInfo_Logo, byte[] byteLightingInfo_ScrollWheel, byte[] byteLightingInfo_SideButton)
        {
            // A null or short logo array throws on the first indexed read. The catch logs it, and
            // the steps after that read, including the effect selection and BtnSave, are skipped.
            try
            {
                // All three fields are assigned before any indexing, so even when the logo reads
                // fail, Scroll and Side are already stored for their loaders.
                Logo = byteLightingInfo_Logo;
                Scroll = byteLightingInfo_ScrollWheel;
                Side = byteLightingInfo_SideButton;

                // Remembers the logo's static colour from bytes 6–8 in the LastStaticColor fields.
                LastStaticColor_R = Logo[6];
                LastStaticColor_G = Logo[7];
                LastStaticColor_B = Logo[8];

                // First breathing colour, logo bytes 9–11.
                LastBreathingColor1_R = Logo[9];
                LastBreathingColor1_G = Logo[10];
                LastBreathingColor1_B = Logo[11];

                // Second breathing colour, logo bytes 12–14. Unlike the wheel and side loaders,
                // this method keeps the second colour too.
                LastBreathingColor2_R = Logo[12];
                LastBreathingColor2_G = Logo[13];
                LastBreathingColor2_B = Logo[14];

                // Reactive colour from logo bytes 51–53, which requires the logo array to be at
                // least 54 bytes long.
                LastReactiveColor_R = Logo[51];
                LastReactiveColor_G = Logo[52];
                LastReactiveColor_B = Logo[53];

                // WPF raises SelectionChanged only when the index actually changes. Resetting to
                // -1 first turns the next assignment into a change even when it equals the index
                // already shown. If Logo[1] is above 0x06, the index stays at -1.
                cbEffect.SelectedIndex = -1;

                // Effect codes 0x00–0x05 map straight to the same combo index. Code 0x06 maps to
                // index 2, the colour-cycle entry. For example, Logo[1] = 0x06 selects index 2,
                // and the loaders then take their case 2 branch.
                if (Logo[1] == 0x00)
                    cbEffect.SelectedIndex = 0;
                else if (Logo[1] == 0x01)
                    cbEffect.SelectedIndex = 1;
                else if (Logo[1] == 0x02)
                    cbEffect.SelectedIndex = 2;
                else if (Logo[1] == 0x03)
                    cbEffect.SelectedIndex = 3;
                else if (Logo[1] == 0x04)
                    cbEffect.SelectedIndex = 4;
                else if (Logo[1] == 0x05)
                    cbEffect.SelectedIndex = 5;
                else if (Logo[1] == 0x06)
                    cbEffect.SelectedIndex = 2;


                // Logo display is loaded only after the effect index is set, because the loaders
                // branch on cbEffect.SelectedIndex.
                LoadEffectSettings_Logo();
                // The save button is left disabled once freshly read settings are on screen. If an
                // exception occurs earlier, this line is skipped and the button keeps its previous
                // state.
                BtnSave.IsEnabled = false;

            }
            catch (Exception ex)
            {
                // Logged with this method's tag, and nothing is reported back to the caller.
                OutputDebugString("[Spatha][Lighting][LoadEffectSettings] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Caches the twelve cycle colours from bytes 15–50 of the given array into the
        /// LastColorCycleColor arrays, then paints them as a horizontal gradient on rect. It is not
        /// wrapped in its own try, so an array shorter than 51 bytes throws to the calling loader's
        /// catch. The three Last arrays must each have room for twelve entries.
        /// </summary>
        private void LoadColorCycleData(byte[] data)
        {
            // A new brush is built on every call, so the previous gradient is replaced rather than
            // appended to.
            LinearGradientBrush lb = new LinearGradientBrush();
            // Start (0,0) and end (1,0) in the default relative mapping run the gradient left to
            // right across rect's full width.
            lb.StartPoint = new Point(0, 0);
            lb.EndPoint = new Point(1, 0);

            // Colour i sits at bytes 15 + 3i to 17 + 3i. For example, i = 11 reads bytes 48, 49
            // and 50.
            for (int i = 0; i < 12; i++)
            {
                LastColorCycleColor_R[i] = data[15 + i * 3];
                LastColorCycleColor_G[i] = data[15 + i * 3 + 1];
                LastColorCycleColor_B[i] = data[15 + i * 3 + 2];
            }

            // Stops are added in index order, so colour 1 is leftmost and colour 12 rightmost.
            for (int i = 0; i < 12; i++)
            {
                // Offsets step by 0.09: i = 0 gives 0.0, i = 5 gives 0.45 and i = 11 gives 0.99.
                // The last stop sits just short of the right edge, and the twelfth colour fills
                // the remaining sliver. FromRgb gives each stop full opacity.
                lb.GradientStops.Add(new GradientStop(Color.FromRgb(data[15 + i * 3], data[15 + i * 3 + 1], (data[15 + i * 3 + 2])), i * 0.09));
            }

            // Assigning Fill is what makes the new gradient visible, and it replaces any gradient
            // drawn by an earlier load.
            rect.Fill = lb;
        }
    }
}
