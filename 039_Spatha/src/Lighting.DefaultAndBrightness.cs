/*
 * Sets the lighting panel's default colours, effect and brightness per profile, and sends a sync
 * effect to the device as HID-style reports. LoadDefaultUI reads the profile list's selected index
 * and picks one of five preset RGB colours for profiles 0 to 4. It writes that colour into the
 * Logo, Scroll and Side arrays and the Last* colour fields, then pushes those values into the
 * colour sliders and swatches. SetSyncEffect picks an effect, forces the matching 100% brightness
 * radios and asks SetBrightness_wire and SetBrightness_Wireless to turn those radios into 0–4
 * steps. It then builds a 64-byte report and sends it through Lib.WriteData, followed by a second
 * report that reuses the same buffer. The two brightness methods share one mapping: the cbEffect
 * index picks the radio group, and the checked radio picks the step stored in Brightness_Wire or
 * Brightness_Wireless.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SPATHALib;
using System.Windows.Media.Animation;

namespace Spatha
{
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// SetSyncEffect passes this as the Lib.ReadData callback on each of its two writes. Its
        /// body takes no action, so replies to those reports are not used here.
        /// </summary>
        public void ReadData(string strDevicePath, byte[] byteIn)
        {
        }

        //UI will load after executed once. This method execute after InitializeComponent Method. All UI element must load in this method.
        private void LoadDefaultUI()
        {
            // Any exception from the control updates or array writes below is caught and logged.
            // The steps after the failing line are then skipped, so the panel can be left partly
            // set up.
            try
            {

                //Default UI 설정
                CkSync.IsChecked = true;
                // Every effect gets the same start state: 100% on the wired radio group and 50% on
                // the wireless group. SetBrightness_wire and SetBrightness_Wireless later read
                // these radios, so for a fresh panel they return step 4 (wired) and step 2
                // (wireless) until the user changes them.
                RBtnStaticBrightness_Wire_100.IsChecked = true;
                RBtnStaticBrightness_Wireless_50.IsChecked = true;
                RBtnBreathingBrightness_Wire_100.IsChecked = true;
                RBtnBreathingBrightness_Wireless_50.IsChecked = true;
                RBtnColorCycleBrightness_Wire_100.IsChecked = true;
                RBtnColorCycleBrightness_Wireless_50.IsChecked = true;
                RBtnReactiveBrightness_Wire_100.IsChecked = true;
                RBtnReactiveBrightness_Wireless_50.IsChecked = true;
                RBtnRandomBrightness_Wire_100.IsChecked = true;
                RBtnRandomBrightness_Wireless_50.IsChecked = true;
                RBtnPowerBrightness_Wire_100.IsChecked = true;
                RBtnPowerBrightness_Wireless_50.IsChecked = true;

                // Profile index 5 skips all colour presets and starts on effect index 2. Any other
                // index, including one with no preset such as 6, enters this branch and ends with
                // effect index 1. In that case the arrays and Last* fields keep whatever they held
                // before, and the swatches are painted from those values.
                if (MainPage.getInstance().LvProfile.SelectedIndex != 5)
                {
                    // Each preset block writes one RGB triple into every colour slot of all three
                    // arrays. The slots are 6–8, 9–11, 12–14 and 51–53, with the header bytes 1, 4
                    // and 5 set first. Profile 0 uses (255, 0, 0), profile 1 (255, 0, 255),
                    // profile 2 (0, 0, 255), profile 3 (0, 255, 0) and profile 4 (255, 150, 0).
                    if (MainPage.getInstance().LvProfile.SelectedIndex == 0)
                    {
                        Logo[1] = 1;
                        Logo[4] = 4;
                        Logo[5] = 2;
                        Logo[6] = 255; Logo[7] = 0; Logo[8] = 0;
                        Logo[9] = 255; Logo[10] = 0; Logo[11] = 0;
                        Logo[12] = 255; Logo[13] = 0; Logo[14] = 0;
                        Logo[51] = 255; Logo[52] = 0; Logo[53] = 0;

                        Scroll[1] = 1;
                        Scroll[4] = 4;
                        Scroll[5] = 2;
                        Scroll[6] = 255; Scroll[7] = 0; Scroll[8] = 0;
                        Scroll[9] = 255; Scroll[10] = 0; Scroll[11] = 0;
                        Scroll[12] = 255; Scroll[13] = 0; Scroll[14] = 0;
                        Scroll[51] = 255; Scroll[52] = 0; Scroll[53] = 0;

                        Side[1] = 1;
                        Side[4] = 4;
                        Side[5] = 2;
                        Side[6] = 255; Side[7] = 0; Side[8] = 0;
                        Side[9] = 255; Side[10] = 0; Side[11] = 0;
                        Side[12] = 255; Side[13] = 0; Side[14] = 0;
                        Side[51] = 255; Side[52] = 0; Side[53] = 0;
                        // The same preset colour seeds the static, both breathing and reactive
                        // colour fields. The sliders set further down read these fields, so the
                        // sliders always show the profile's preset colour.
                        LastStaticColor_R = 255; LastStaticColor_G = 0; LastStaticColor_B = 0;
                        LastBreathingColor1_R = 255; LastBreathingColor1_G = 0; LastBreathingColor1_B = 0;
                        LastBreathingColor2_R = 255; LastBreathingColor2_G = 0; LastBreathingColor2_B = 0;
                        LastReactiveColor_R = 255; LastReactiveColor_G = 0; LastReactiveColor_B = 0;
                    }
                    // Separate if statements are used rather than else-if. Only one can match
                    // because SelectedIndex has a single value, so the order of these blocks does
                    // not matter.
                    if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                    {
                        Logo[1] = 1;
                        Logo[4] = 4;
                        Logo[5] = 2;
                        Logo[6] = 255; Logo[7] = 0; Logo[8] = 255;
                        Logo[9] = 255; Logo[10] = 0; Logo[11] = 255;
                        Logo[12] = 255; Logo[13] = 0; Logo[14] = 255;
                        Logo[51] = 255; Logo[52] = 0; Logo[53] = 255;

                        Scroll[1] = 1;
                        Scroll[4] = 4;
                        Scroll[5] = 2;
                        Scroll[6] = 255; Scroll[7] = 0; Scroll[8] = 255;
                        Scroll[9] = 255; Scroll[10] = 0; Scroll[11] = 255;
                        Scroll[12] = 255; Scroll[13] = 0; Scroll[14] = 255;
                        Scroll[51] = 255; Scroll[52] = 0; Scroll[53] = 255;

                        Side[1] = 1;
                        Side[4] = 4;
                        Side[5] = 2;
                        Side[6] = 255; Side[7] = 0; Side[8] = 255;
                        Side[9] = 255; Side[10] = 0; Side[11] = 255;
                        Side[12] = 255; Side[13] = 0; Side[14] = 255;
                        Side[51] = 255; Side[52] = 0; Side[53] = 255;
                        LastStaticColor_R = 255; LastStaticColor_G = 0; LastStaticColor_B = 255;
                        LastBreathingColor1_R = 255; LastBreathingColor1_G = 0; LastBreathingColor1_B = 255;
                        LastBreathingColor2_R = 255; LastBreathingColor2_G = 0; LastBreathingColor2_B = 255;
                        LastReactiveColor_R = 255; LastReactiveColor_G = 0; LastReactiveColor_B = 255;

                    }
                    if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                    {
                        Logo[1] = 1;
                        Logo[4] = 4;
                        Logo[5] = 2;
                        Logo[6] = 0; Logo[7] = 0; Logo[8] = 255;
                        Logo[9] = 0; Logo[10] = 0; Logo[11] = 255;
                        Logo[12] = 0; Logo[13] = 0; Logo[14] = 255;
                        Logo[51] = 0; Logo[52] = 0; Logo[53] = 255;

                        Scroll[1] = 1;
                        Scroll[4] = 4;
                        Scroll[5] = 2;
                        Scroll[6] = 0; Scroll[7] = 0; Scroll[8] = 255;
                        Scroll[9] = 0; Scroll[10] = 0; Scroll[11] = 255;
                        Scroll[12] = 0; Scroll[13] = 0; Scroll[14] = 255;
                        Scroll[51] = 0; Scroll[52] = 0; Scroll[53] = 255;

                        Side[1] = 1;
                        Side[4] = 4;
                        Side[5] = 2;
                        Side[6] = 0; Side[7] = 0; Side[8] = 255;
                        Side[9] = 0; Side[10] = 0; Side[11] = 255;
                        Side[12] = 0; Side[13] = 0; Side[14] = 255;
                        Side[51] = 0; Side[52] = 0; Side[53] = 255;
                        LastStaticColor_R = 0; LastStaticColor_G = 0; LastStaticColor_B = 255;
                        LastBreathingColor1_R = 0; LastBreathingColor1_G = 0; LastBreathingColor1_B = 255;
                        LastBreathingColor2_R = 0; LastBreathingColor2_G = 0; LastBreathingColor2_B = 255;
                        LastReactiveColor_R = 0; LastReactiveColor_G = 0; LastReactiveColor_B = 255;
                    }
                    if (MainPage.getInstance().LvProfile.SelectedIndex == 3)
                    {
                        Logo[1] = 1;
                        Logo[4] = 4;
                        Logo[5] = 2;
                        Logo[6] = 0; Logo[7] = 255; Logo[8] = 0;
                        Logo[9] = 0; Logo[10] = 255; Logo[11] = 0;
                        Logo[12] = 0; Logo[13] = 255; Logo[14] = 0;
                        Logo[51] = 0; Logo[52] = 255; Logo[53] = 0;

                        Scroll[1] = 1;
                        Scroll[4] = 4;
                        Scroll[5] = 2;
                        Scroll[6] = 0; Scroll[7] = 255; Scroll[8] = 0;
                        Scroll[9] = 0; Scroll[10] = 255; Scroll[11] = 0;
                        Scroll[12] = 0; Scroll[13] = 255; Scroll[14] = 0;
                        Scroll[51] = 0; Scroll[52] = 255; Scroll[53] = 0;

                        Side[1] = 1;
                        Side[4] = 4;
                        Side[5] = 2;
                        Side[6] = 0; Side[7] = 255; Side[8] = 0;
                        Side[9] = 0; Side[10] = 255; Side[11] = 0;
                        Side[12] = 0; Side[13] = 255; Side[14] = 0;
                        Side[51] = 0; Side[52] = 255; Side[53] = 0;
                        LastStaticColor_R = 0; LastStaticColor_G = 255; LastStaticColor_B = 0;
                        LastBreathingColor1_R = 0; LastBreathingColor1_G = 255; LastBreathingColor1_B = 0;
                        LastBreathingColor2_R = 0; LastBreathingColor2_G = 255; LastBreathingColor2_B = 0;
                        LastReactiveColor_R = 0; LastReactiveColor_G = 255; LastReactiveColor_B = 0;
                    }
                    if (MainPage.getInstance().LvProfile.SelectedIndex == 4)
                    {
                        Logo[1] = 1;
                        Logo[4] = 4;
                        Logo[5] = 2;
                        Logo[6] = 255; Logo[7] = 150; Logo[8] = 0;
                        Logo[9] = 255; Logo[10] = 150; Logo[11] = 0;
                        Logo[12] = 255; Logo[13] = 150; Logo[14] = 0;
                        Logo[51] = 255; Logo[52] = 150; Logo[53] = 0;

                        Scroll[1] = 1;
                        Scroll[4] = 4;
                        Scroll[5] = 2;
                        Scroll[6] = 255; Scroll[7] = 150; Scroll[8] = 0;
                        Scroll[9] = 255; Scroll[10] = 150; Scroll[11] = 0;
                        Scroll[12] = 255; Scroll[13] = 150; Scroll[14] = 0;
                        Scroll[51] = 255; Scroll[52] = 150; Scroll[53] = 0;

                        Side[1] = 1;
                        Side[4] = 4;
                        Side[5] = 2;
                        Side[6] = 255; Side[7] = 150; Side[8] = 0;
                        Side[9] = 255; Side[10] = 150; Side[11] = 0;
                        Side[12] = 255; Side[13] = 150; Side[14] = 0;
                        Side[51] = 255; Side[52] = 150; Side[53] = 0;
                        LastStaticColor_R = 255; LastStaticColor_G = 150; LastStaticColor_B = 0;
                        LastBreathingColor1_R = 255; LastBreathingColor1_G = 150; LastBreathingColor1_B = 0;
                        LastBreathingColor2_R = 255; LastBreathingColor2_G = 150; LastBreathingColor2_B = 0;
                        LastReactiveColor_R = 255; LastReactiveColor_G = 150; LastReactiveColor_B = 0;
                    }
                    // For profiles 0 to 4 the effect combo is set to index 1 before the swatches
                    // are painted. It is set to 1 again after the colour-cycle step further down.
                    cbEffect.SelectedIndex = 1;

                    // The HSL picker state is derived from breathing colour 1, not the static
                    // colour. Both hold the same preset here, so the picker starts on the profile
                    // colour either way.
                    SetHSLParamsFromRGB((int)LastBreathingColor1_R, (int)LastBreathingColor1_G, (int)LastBreathingColor1_B);
                    // Both breathing swatches are painted fully opaque (alpha 255) from the Last*
                    // byte fields. For profile 2, for example, the result is Color.FromArgb(255,
                    // 0, 0, 255) on both buttons.
                    RBtn_B1.Background = new SolidColorBrush(Color.FromArgb(255, LastBreathingColor1_R, LastBreathingColor1_G, LastBreathingColor1_B));
                    RBtn_B2.Background = new SolidColorBrush(Color.FromArgb(255, LastBreathingColor2_R, LastBreathingColor2_G, LastBreathingColor2_B));
                }

                else
                {
                    // Profile 5 lands on effect index 2. The later reset to index 1 is skipped for
                    // profile 5, so this value stays in place.
                    cbEffect.SelectedIndex = 2;
                }

                // This call has to run before the loop below, because the loop copies
                // LastColorCycleColor_R/G/B into the arrays. Those twelve-entry arrays are read as
                // they stand after this call.
                ColorCycleDefaultSetting();

                // Byte 1 of each area array is overwritten from the 1 set in the preset blocks to
                // 2, for every profile. Bytes 4 and 5 are rewritten to the same 4 and 2 as before,
                // which also covers profile 5, whose branch never set them.
                Logo[1] = 2;
                Logo[4] = 4;
                Logo[5] = 2;
                Scroll[1] = 2;
                Scroll[4] = 4;
                Scroll[5] = 2;
                Side[1] = 2;
                Side[4] = 4;
                Side[5] = 2;
                // Twelve colour-cycle colours fill bytes 15 to 50 of each area array, three bytes
                // per colour. Colour 0 goes to 15–17 and colour 11 to 15 + 33 = 48 through 50, so
                // the block ends just before the triple at 51–53.
                for (int count = 0; count < 12; count++)
                {
                    Logo[15 + count * 3] = LastColorCycleColor_R[count];
                    Logo[16 + count * 3] = LastColorCycleColor_G[count];
                    Logo[17 + count * 3] = LastColorCycleColor_B[count];
                    Scroll[15 + count * 3] = LastColorCycleColor_R[count];
                    Scroll[16 + count * 3] = LastColorCycleColor_G[count];
                    Scroll[17 + count * 3] = LastColorCycleColor_B[count];
                    Side[15 + count * 3] = LastColorCycleColor_R[count];
                    Side[16 + count * 3] = LastColorCycleColor_G[count];
                    Side[17 + count * 3] = LastColorCycleColor_B[count];
                }
                // The sliders take their values from the Last* fields. For profile 5 those fields
                // are not touched in this method, so the sliders show whatever the fields already
                // held.
                UcStaticColorR.setValue(LastStaticColor_R);
                UcStaticColorG.setValue(LastStaticColor_G);
                UcStaticColorB.setValue(LastStaticColor_B);
                UcBreathingColorR.setValue(LastBreathingColor1_R);
                UcBreathingColorG.setValue(LastBreathingColor1_G);
                UcBreathingColorB.setValue(LastBreathingColor1_B);
                UcReactiveColorR.setValue(LastReactiveColor_R);
                UcReactiveColorG.setValue(LastReactiveColor_G);
                UcReactiveColorB.setValue(LastReactiveColor_B);
                // This second assignment restores effect index 1 for every profile except 5. Index
                // 5 keeps the value 2 set earlier.
                if (MainPage.getInstance().LvProfile.SelectedIndex != 5)
                    cbEffect.SelectedIndex = 1;
                // The logo area and sync checkboxes end checked for all profiles. CkSync is set
                // both at the start and here, so it is checked even if something between the two
                // points changed it.
                CkLogoArea.IsChecked = true;
                CkSync.IsChecked = true;
            }
            catch (Exception ex)
            {
                // The log tag names LoadUIDefault while the method is LoadDefaultUI. Search for
                // this exact string when tracing debug output.
                OutputDebugString("[Spatha][Lighting][LoadUIDefault] Exception: " + ex.Message.ToString());
            }
        }
        //Data will load after InitialzeComponent.
        private void LoadDefault()
        {
            // Any exception here is only written to the debug output. Callers get no error and
            // carry on.
            try
            {

            }
            catch (Exception ex)
            {
                OutputDebugString("[Spatha][Lighting][LoadDefault] Exception: " + ex.Message.ToString());
            }
        }


        /// <summary>
        /// iEffectIndex 1, 2 and 3 choose the effect, and any other value leaves bytes 2 to 14 at
        /// zero so that only the header and the follow-up report are sent. iColorR, iColorG and
        /// iColorB go through Convert.ToByte. A value outside 0–255 throws OverflowException, which
        /// the catch block logs, and neither report is written.
        /// </summary>
        public void SetSyncEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
            try
            {
                // Each call allocates a new 64-byte buffer, so all bytes start at zero. Only the
                // offsets set below differ from zero.
                const int iLengthReport = 64;
                byte[] byteEffectSet = new byte[iLengthReport];
                // The device path is copied into the strDevicePath field before each send. When
                // DeviceInfo has no path, the field becomes null and is passed to Lib.WriteData as
                // it is.
                if (DeviceInfo.getInstance().strDevicePath != null)
                    strDevicePath = DeviceInfo.getInstance().strDevicePath;
                else
                    strDevicePath = null;
                // Sending a sync effect always leaves the sync checkbox checked, whichever effect
                // index is given.
                CkSync.IsChecked = true;
                // Bytes 0 and 1 form a fixed header for the first report, shared by all three
                // effect cases.
                byteEffectSet[0] = 0x20;
                byteEffectSet[1] = 0x00;
                // The combo is set before SetBrightness_wire and SetBrightness_Wireless run,
                // because they switch on cbEffect.SelectedIndex. Setting the combo to 0 here makes
                // them read the Static radio groups.
                if (iEffectIndex == 1)
                {
                    cbEffect.SelectedIndex = 0;
                    RBtnStaticBrightness_Wire_100.IsChecked = true;
                    RBtnStaticBrightness_Wireless_100.IsChecked = true;
                    // With the combo set to 0, byte 2 becomes 0. The byte matches the combo index
                    // for effect 1 and effect 2.
                    byteEffectSet[2] = Convert.ToByte(cbEffect.SelectedIndex);
                    byteEffectSet[3] = 0;
                    // Both 100% radios were checked just above, so both calls store step 4. Bytes
                    // 4 and 5 are then always 4 for a sync effect, whatever the user had chosen
                    // before.
                    SetBrightness_wire();
                    SetBrightness_Wireless();
                    byteEffectSet[4] = Brightness_Wire;
                    byteEffectSet[5] = Brightness_Wireless;
                    // The static colour uses bytes 6–8. Bytes 9 to 14 stay zero for this effect.
                    byteEffectSet[6] = Convert.ToByte(iColorR);
                    byteEffectSet[7] = Convert.ToByte(iColorG);
                    byteEffectSet[8] = Convert.ToByte(iColorB);
                }
                else if (iEffectIndex == 2)
                {
                    // For breathing the combo is set to index 1, so the brightness methods read
                    // the Breathing radio groups.
                    cbEffect.SelectedIndex = 1;
                    RBtnBreathingBrightness_Wire_100.IsChecked = true;
                    RBtnBreathingBrightness_Wireless_100.IsChecked = true;
                    byteEffectSet[2] = Convert.ToByte(cbEffect.SelectedIndex);
                    byteEffectSet[3] = 0;
                    SetBrightness_wire();
                    SetBrightness_Wireless();
                    byteEffectSet[4] = Brightness_Wire;
                    byteEffectSet[5] = Brightness_Wireless;
                    // The one sync colour is written twice, to bytes 9–11 and 12–14, so both
                    // breathing colours are the same. For colour (0, 0, 255) the report starts
                    // 0x20, 0, 1, 0, 4, 4, 0, 0, 0, 0, 0, 255, 0, 0, 255.
                    byteEffectSet[9] = Convert.ToByte(iColorR);
                    byteEffectSet[10] = Convert.ToByte(iColorG);
                    byteEffectSet[11] = Convert.ToByte(iColorB);
                    byteEffectSet[12] = Convert.ToByte(iColorR);
                    byteEffectSet[13] = Convert.ToByte(iColorG);
                    byteEffectSet[14] = Convert.ToByte(iColorB);
                }
                else if (iEffectIndex == 3)
                {
                    // For colour cycle the combo index (2) and the value sent in byte 2 (6)
                    // differ. The brightness methods still read the ColorCycle radio groups
                    // through combo index 2.
                    cbEffect.SelectedIndex = 2;
                    RBtnColorCycleBrightness_Wire_100.IsChecked = true;
                    RBtnColorCycleBrightness_Wireless_100.IsChecked = true;
                    // This case writes no colour bytes. The colour parameters are ignored for
                    // effect 3, apart from the Convert.ToByte checks that the other cases run.
                    byteEffectSet[2] = 6;
                    byteEffectSet[3] = 0;
                    SetBrightness_wire();
                    SetBrightness_Wireless();
                    byteEffectSet[4] = Brightness_Wire;
                    byteEffectSet[5] = Brightness_Wireless;

                }
                // The first write sends the effect report. The second write below reuses the same
                // buffer, so this call has to happen before any byte is changed.
                Lib.WriteData(strDevicePath, byteEffectSet, new Lib.ReadData(ReadData));
                // Only bytes 0–8 are rewritten for the second report. Bytes 9 to 63 keep their
                // values from the first report, so for effect 2 the breathing colours at 9–14 are
                // sent again in this one.
                byteEffectSet[0] = 0x72;
                byteEffectSet[1] = 0x00;
                byteEffectSet[2] = 0x00;
                byteEffectSet[3] = 0x00;
                byteEffectSet[4] = 0x00;
                byteEffectSet[5] = 0x00;
                byteEffectSet[6] = 0x00;
                byteEffectSet[7] = 0x00;
                byteEffectSet[8] = 0x00;
                // The same path and callback are used as for the first write. If the path is null,
                // both writes get null.
                Lib.WriteData(strDevicePath, byteEffectSet, new Lib.ReadData(ReadData));
            }
            catch (Exception ex)
            {
                // Exceptions from the control updates, the byte conversions or either write end up
                // here. After a failure in the first write, the second report is not sent.
                OutputDebugString("[Spatha][Lighting][SetSyncEffect] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Turns the checked wired brightness radio of the current effect's group into a step from
        /// 0 to 4: 0% gives 0, 25% gives 1, 50% gives 2, 75% gives 3 and 100% gives 4. If no radio
        /// in the group is checked, Brightness_Wire keeps its previous value.
        /// </summary>
        private void SetBrightness_wire()
        {
            // Combo indexes map to radio groups as follows: 0 Static, 1 Breathing, 2 ColorCycle, 3
            // Random, 4 Reactive and 5 Power. Any other index, such as -1 when nothing is
            // selected, matches no case and leaves Brightness_Wire unchanged.
            switch (cbEffect.SelectedIndex)
            {
                // Within a group the radios are tested from 0% up to 100%, and the first checked
                // one wins. With the WPF radio groups each holding one checked button, only one
                // branch applies.
                case 0:
                    if (RBtnStaticBrightness_Wire_0.IsChecked == true)
                    {
                        Brightness_Wire = 0;
                    }
                    else if (RBtnStaticBrightness_Wire_25.IsChecked == true)
                    {
                        Brightness_Wire = 1;
                    }
                    else if (RBtnStaticBrightness_Wire_50.IsChecked == true)
                    {
                        Brightness_Wire = 2;
                    }
                    else if (RBtnStaticBrightness_Wire_75.IsChecked == true)
                    {
                        Brightness_Wire = 3;
                    }
                    else if (RBtnStaticBrightness_Wire_100.IsChecked == true)
                    {
                        Brightness_Wire = 4;
                    }
                    break;
                case 1:
                    if (RBtnBreathingBrightness_Wire_0.IsChecked == true)
                    {
                        Brightness_Wire = 0;
                    }
                    else if (RBtnBreathingBrightness_Wire_25.IsChecked == true)
                    {
                        Brightness_Wire = 1;
                    }
                    else if (RBtnBreathingBrightness_Wire_50.IsChecked == true)
                    {
                        Brightness_Wire = 2;
                    }
                    else if (RBtnBreathingBrightness_Wire_75.IsChecked == true)
                    {
                        Brightness_Wire = 3;
                    }
                    else if (RBtnBreathingBrightness_Wire_100.IsChecked == true)
                    {
                        Brightness_Wire = 4;
                    }
                    break;
                case 2:
                    if (RBtnColorCycleBrightness_Wire_0.IsChecked == true)
                    {
                        Brightness_Wire = 0;
                    }
                    else if (RBtnColorCycleBrightness_Wire_25.IsChecked == true)
                    {
                        Brightness_Wire = 1;
                    }
                    else if (RBtnColorCycleBrightness_Wire_50.IsChecked == true)
                    {
                        Brightness_Wire = 2;
                    }
                    else if (RBtnColorCycleBrightness_Wire_75.IsChecked == true)
                    {
                        Brightness_Wire = 3;
                    }
                    else if (RBtnColorCycleBrightness_Wire_100.IsChecked == true)
                    {
                        Brightness_Wire = 4;
                    }
                    break;
                // Case 4 is listed before case 3, but switch order does not change the result.
                // Index 4 uses the Reactive radios and index 3 the Random radios.
                case 4:
                    if (RBtnReactiveBrightness_Wire_0.IsChecked == true)
                    {
                        Brightness_Wire = 0;
                    }
                    else if (RBtnReactiveBrightness_Wire_25.IsChecked == true)
                    {
                        Brightness_Wire = 1;
                    }
                    else if (RBtnReactiveBrightness_Wire_50.IsChecked == true)
                    {
                        Brightness_Wire = 2;
                    }
                    else if (RBtnReactiveBrightness_Wire_75.IsChecked == true)
                    {
                        Brightness_Wire = 3;
                    }
                    else if (RBtnReactiveBrightness_Wire_100.IsChecked == true)
                    {
                        Brightness_Wire = 4;
                    }
                    break;
                case 3:
                    if (RBtnRandomBrightness_Wire_0.IsChecked == true)
                    {
                        Brightness_Wire = 0;
                    }
                    else if (RBtnRandomBrightness_Wire_25.IsChecked == true)
                    {
                        Brightness_Wire = 1;
                    }
                    else if (RBtnRandomBrightness_Wire_50.IsChecked == true)
                    {
                        Brightness_Wire = 2;
                    }
                    else if (RBtnRandomBrightness_Wire_75.IsChecked == true)
                    {
                        Brightness_Wire = 3;
                    }
                    else if (RBtnRandomBrightness_Wire_100.IsChecked == true)
                    {
                        Brightness_Wire = 4;
                    }
                    break;
                // The Power group follows the same five-step mapping. Index 5 has no colour preset
                // in LoadDefaultUI, but its default brightness radios are set there.
                case 5:
                    if (RBtnPowerBrightness_Wire_0.IsChecked == true)
                    {
                        Brightness_Wire = 0;
                    }
                    else if (RBtnPowerBrightness_Wire_25.IsChecked == true)
                    {
                        Brightness_Wire = 1;
                    }
                    else if (RBtnPowerBrightness_Wire_50.IsChecked == true)
                    {
                        Brightness_Wire = 2;
                    }
                    else if (RBtnPowerBrightness_Wire_75.IsChecked == true)
                    {
                        Brightness_Wire = 3;
                    }
                    else if (RBtnPowerBrightness_Wire_100.IsChecked == true)
                    {
                        Brightness_Wire = 4;
                    }
                    break;
            }
        }
        /// <summary>
        /// Does the same job as SetBrightness_wire for the wireless radios and stores the step in
        /// Brightness_Wireless. On a fresh panel the wireless default is the 50% radio, which gives
        /// step 2. SetSyncEffect checks the 100% radio first, so it gets 4.
        /// </summary>
        private void SetBrightness_Wireless()
        {
            // The combo index picks the radio group here in the same way as in SetBrightness_wire.
            // An index outside 0–5 leaves Brightness_Wireless unchanged.
            switch (cbEffect.SelectedIndex)
            {
                // The Static wireless radios map 0/25/50/75/100% to steps 0 to 4. If none is
                // checked, the previous step stays in place.
                case 0:
                    if (RBtnStaticBrightness_Wireless_0.IsChecked == true)
                    {
                        Brightness_Wireless = 0;
                    }
                    else if (RBtnStaticBrightness_Wireless_25.IsChecked == true)
                    {
                        Brightness_Wireless = 1;
                    }
                    else if (RBtnStaticBrightness_Wireless_50.IsChecked == true)
                    {
                        Brightness_Wireless = 2;
                    }
                    else if (RBtnStaticBrightness_Wireless_75.IsChecked == true)
                    {
                        Brightness_Wireless = 3;
                    }
                    else if (RBtnStaticBrightness_Wireless_100.IsChecked == true)
                    {
                        Brightness_Wireless = 4;
                    }
                    break;
                case 1:
                    if (RBtnBreathingBrightness_Wireless_0.IsChecked == true)
                    {
                        Brightness_Wireless = 0;
                    }
                    else if (RBtnBreathingBrightness_Wireless_25.IsChecked == true)
                    {
                        Brightness_Wireless = 1;
                    }
                    else if (RBtnBreathingBrightness_Wireless_50.IsChecked == true)
                    {
                        Brightness_Wireless = 2;
                    }
                    else if (RBtnBreathingBrightness_Wireless_75.IsChecked == true)
                    {
                        Brightness_Wireless = 3;
                    }
                    else if (RBtnBreathingBrightness_Wireless_100.IsChecked == true)
                    {
                        Brightness_Wireless = 4;
                    }
                    break;
                case 2:
                    if (RBtnColorCycleBrightness_Wireless_0.IsChecked == true)
                    {
                        Brightness_Wireless = 0;
                    }
                    else if (RBtnColorCycleBrightness_Wireless_25.IsChecked == true)
                    {
                        Brightness_Wireless = 1;
                    }
                    else if (RBtnColorCycleBrightness_Wireless_50.IsChecked == true)
                    {
                        Brightness_Wireless = 2;
                    }
                    else if (RBtnColorCycleBrightness_Wireless_75.IsChecked == true)
                    {
                        Brightness_Wireless = 3;
                    }
                    else if (RBtnColorCycleBrightness_Wireless_100.IsChecked == true)
                    {
                        Brightness_Wireless = 4;
                    }
                    break;
                // As in the wired method, index 4 reads the Reactive wireless radios and index 3
                // reads the Random ones.
                case 4:
                    if (RBtnReactiveBrightness_Wireless_0.IsChecked == true)
                    {
                        Brightness_Wireless = 0;
                    }
                    else if (RBtnReactiveBrightness_Wireless_25.IsChecked == true)
                    {
                        Brightness_Wireless = 1;
                    }
                    else if (RBtnReactiveBrightness_Wireless_50.IsChecked == true)
                    {
                        Brightness_Wireless = 2;
                    }
                    else if (RBtnReactiveBrightness_Wireless_75.IsChecked == true)
                    {
                        Brightness_Wireless = 3;
                    }
                    else if (RBtnReactiveBrightness_Wireless_100.IsChecked == true)
                    {
                        Brightness_Wireless = 4;
                    }
                    break;
                case 3:
                    if (RBtnRandomBrightness_Wireless_0.IsChecked == true)
                    {
                        Brightness_Wireless = 0;
                    }
                    else if (RBtnRandomBrightness_Wireless_25.IsChecked == true)
                    {
                        Brightness_Wireless = 1;
                    }
                    else if (RBtnRandomBrightness_Wireless_50.IsChecked == true)
                    {
                        Brightness_Wireless = 2;
                    }
                    else if (RBtnRandomBrightness_Wireless_75.IsChecked == true)
                    {
                        Brightness_Wireless = 3;
                    }
                    else if (RBtnRandomBrightness_Wireless_100.IsChecked == true)
                    {
                        Brightness_Wireless = 4;
                    }
                    break;
                // Power wireless brightness uses the same five steps. This case is reached only
                // when the combo index is 5.
                case 5:
                    if (RBtnPowerBrightness_Wireless_0.IsChecked == true)
                    {
                        Brightness_Wireless = 0;
                    }
                    else if (RBtnPowerBrightness_Wireless_25.IsChecked == true)
                    {
                        Brightness_Wireless = 1;
                    }
                    else if (RBtnPowerBrightness_Wireless_50.IsChecked == true)
                    {
                        Brightness_Wireless = 2;
                    }
                    else if (RBtnPowerBrightness_Wireless_75.IsChecked == true)
                    {
                        Brightness_Wireless = 3;
                    }
                    else if (RBtnPowerBrightness_Wireless_100.IsChecked == true)
                    {
                        Brightness_Wireless = 4;
                    }
                    break;
            }
        }
    }
}
