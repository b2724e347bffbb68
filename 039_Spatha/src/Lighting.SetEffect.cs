/*
 * Builds and sends the lighting report for the connected device and keeps the lighting page's
 * color controls in step with each other. SetEffect packs the chosen area, effect index, wired and
 * wireless brightness and the stored colors into a 64-byte buffer. It writes the buffer through
 * Lib.WriteData, records a copy in the active MainPage profile through save_profile, then sends
 * the buffer again with a different first byte. StaticSetColor, BreathingSetColor,
 * ReactiveSetColor and ColorCycleCustomSetting fill the Last… color fields, and the picker, slider
 * and text handlers call them. SetHSLParamsFromRGB and SetRGBParamsFromHSL convert one color form
 * into the other for whichever effect cbEffect selects. Slider handlers act only while their own
 * mouse-down flag is set, so programmatic slider updates don't feed back into the conversions.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;


using SPATHALib;
using System.Windows.Media.Animation;

namespace Spatha
{
    /// <summary>
    /// Lighting.xaml 的互動邏輯
    /// </summary>
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Reads the current UI and stored colors into a 64-byte report, sends it, saves it to the
        /// active profile, then sends it again. Layout: [0] report ID, [1] area, [2] effect index,
        /// [3] zero, [4]/[5] wired and wireless brightness, [6..8] static RGB, [9..14] the two
        /// breathing colors, [15..50] twelve color-cycle RGB triples, [51..53] reactive RGB; bytes
        /// 54 to 63 stay zero.
        /// </summary>
        void SetEffect()
        {

            // Copies the device path from the DeviceInfo singleton; the result can be null, and it
            // is passed to both writes as it is.
            if(DeviceInfo.getInstance().strDevicePath != null)
                strDevicePath = DeviceInfo.getInstance().strDevicePath;
            else
                strDevicePath = null;
            // New arrays are zero-filled, so every byte this method does not set goes out as 0x00.
            byte[] byteOut = new byte[64];
            byte[] byteIn = new byte[64];
            byteOut[0] = 0x20;//report ID



           
                // The checkboxes are tested in priority order: Sync wins over Logo, Logo over
                // Wheel, and Wheel over Base. If none is checked, the byte stays 0x00 and the
                // report is sent and saved as Sync.
                if (CkSync.IsChecked == true)
                    byteOut[1] = 0x00;
                else if (CkLogoArea.IsChecked == true)
                    byteOut[1] = 0x01;
                else if (CkWheelArea.IsChecked == true)
                    byteOut[1] = 0x02;
                else if (CkBaseArea.IsChecked == true)
                    byteOut[1] = 0x03;

            
            // The same index drives the switches in SetHSLParamsFromRGB and SetRGBParamsFromHSL,
            // where 0 is Static, 1 Breathing and 4 Reactive. A SelectedIndex of -1 makes
            // Convert.ToByte throw OverflowException, and this method has no catch.
            byteOut[2] = System.Convert.ToByte(cbEffect.SelectedIndex);
            byteOut[3] = 0x00;

            // These calls come first because they refresh Brightness_Wire and Brightness_Wireless,
            // which fill bytes 4 and 5 just below.
            SetBrightness_wire();
            SetBrightness_Wireless();

            byteOut[4] = Brightness_Wire;//Wired
            byteOut[5] = Brightness_Wireless;//Wireless

            // This is the static color as last recorded by StaticSetColor.
            byteOut[6] = LastStaticColor_R;
            byteOut[7] = LastStaticColor_G;
            byteOut[8] = LastStaticColor_B;

            // Slot 1 and slot 2 are each written by BreathingSetColor only while their radio
            // button is checked, so an unchecked slot keeps its older color.
            byteOut[9] = LastBreathingColor1_R;
            byteOut[10] = LastBreathingColor1_G;
            byteOut[11] = LastBreathingColor1_B;

            byteOut[12] = LastBreathingColor2_R;
            byteOut[13] = LastBreathingColor2_G;
            byteOut[14] = LastBreathingColor2_B;

            // Color-cycle entry i lands at byte 15 + 3*i in R, G, B order, so entry 11 ends at
            // byte 50. Each of the three arrays needs at least 12 elements, or indexing throws.
            byteOut[15] = LastColorCycleColor_R[0];
            byteOut[16] = LastColorCycleColor_G[0];
            byteOut[17] = LastColorCycleColor_B[0];
            byteOut[18] = LastColorCycleColor_R[1];
            byteOut[19] = LastColorCycleColor_G[1];
            byteOut[20] = LastColorCycleColor_B[1];
            byteOut[21] = LastColorCycleColor_R[2];
            byteOut[22] = LastColorCycleColor_G[2];
            byteOut[23] = LastColorCycleColor_B[2];
            byteOut[24] = LastColorCycleColor_R[3];
            byteOut[25] = LastColorCycleColor_G[3];
            byteOut[26] = LastColorCycleColor_B[3];
            byteOut[27] = LastColorCycleColor_R[4];
            byteOut[28] = LastColorCycleColor_G[4];
            byteOut[29] = LastColorCycleColor_B[4];
            byteOut[30] = LastColorCycleColor_R[5];
            byteOut[31] = LastColorCycleColor_G[5];
            byteOut[32] = LastColorCycleColor_B[5];
            byteOut[33] = LastColorCycleColor_R[6];
            byteOut[34] = LastColorCycleColor_G[6];
            byteOut[35] = LastColorCycleColor_B[6];
            byteOut[36] = LastColorCycleColor_R[7];
            byteOut[37] = LastColorCycleColor_G[7];
            byteOut[38] = LastColorCycleColor_B[7];
            byteOut[39] = LastColorCycleColor_R[8];
            byteOut[40] = LastColorCycleColor_G[8];
            byteOut[41] = LastColorCycleColor_B[8];
            byteOut[42] = LastColorCycleColor_R[9];
            byteOut[43] = LastColorCycleColor_G[9];
            byteOut[44] = LastColorCycleColor_B[9];
            byteOut[45] = LastColorCycleColor_R[10];
            byteOut[46] = LastColorCycleColor_G[10];
            byteOut[47] = LastColorCycleColor_B[10];
            byteOut[48] = LastColorCycleColor_R[11];
            byteOut[49] = LastColorCycleColor_G[11];
            byteOut[50] = LastColorCycleColor_B[11];

            // The reactive color, set by ReactiveSetColor, fills bytes 51 to 53, which are the
            // last bytes this method sets.
            byteOut[51] = LastReactiveColor_R;
            byteOut[52] = LastReactiveColor_G;
            byteOut[53] = LastReactiveColor_B;
            
            // Replies come back through the ReadData method, wrapped in a Lib.ReadData delegate.
            Lib.WriteData(strDevicePath, byteOut, new Lib.ReadData(ReadData));
            // save_profile keeps the array it receives and overwrites bytes 0 and 1. Passing a
            // clone keeps those edits, and the first-byte change that follows, out of each other's
            // buffer.
            save_profile((byte[])byteOut.Clone());


            // The second write repeats the payload; only the first byte differs from the first
            // write.
            byteOut[0] = 0x72;//report ID
            Lib.WriteData(strDevicePath, byteOut, new Lib.ReadData(ReadData));
        }

        /// <summary>
        /// Stores the report in the active profile entry,
        /// MainPage.getInstance().profile_info[profile], and in this page's Logo, Scroll and Side
        /// fields. In every stored copy, byte 0 becomes the area code (1 logo, 2 scroll wheel, 3
        /// side button), byte 1 takes the effect index from byte 2, and bytes 2 onward keep the
        /// report layout. An area byte outside 0 to 3 stores nothing.
        /// </summary>
        private void save_profile(byte[]byteOut)
        {
                // Sync fans the one report out to all three areas and clones it for each of the
                // six destinations, so they stay independent arrays. For example, a report
                // starting 20 00 04 yields Logo 01 04 04, Scroll 02 04 04 and Side 03 04 04.
                if (byteOut[1] == 0x00)   //Sync
                {
                    MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteLightingInfo_Logo = (byte[])byteOut.Clone();
                    MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteLightingInfo_Logo[0] = (byte)0x01; //index
                    MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteLightingInfo_Logo[1] = byteOut[2];//index

                    MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteLightingInfo_ScrollWheel = (byte[])byteOut.Clone();
                    MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteLightingInfo_ScrollWheel[0] = (byte)0x02; //index
                    MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteLightingInfo_ScrollWheel[1] = byteOut[2];//index

                    MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteLightingInfo_SideButton = (byte[])byteOut.Clone();
                    MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteLightingInfo_SideButton[0] = (byte)0x03; //index
                    MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteLightingInfo_SideButton[1] = byteOut[2];//index
                    
                    Logo = (byte[])byteOut.Clone();
                    Logo[0] = (byte)0x01; //index
                    Logo[1] = byteOut[2];//index

                    Scroll = (byte[])byteOut.Clone();
                    Scroll[0] = (byte)0x02; //index
                    Scroll[1] = byteOut[2];//index

                    Side = (byte[])byteOut.Clone();
                    Side[0] = (byte)0x03; //index
                    Side[1] = byteOut[2];//index
                    
                }
                else if (byteOut[1] == 0x01)  //logo
                {
                     // The single-area branches store the received array itself, so the profile
                     // entry and the Logo field are the same array. The later writes to byteOut,
                     // the profile entry and Logo all change that one array. For example, area 1
                     // with effect 3 ends as 01 03 03.
                     MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteLightingInfo_Logo = byteOut;
                     MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteLightingInfo_Logo[0] = (byte)0x01; //index
                     MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteLightingInfo_Logo[1] = byteOut[2];//index

                    Logo = byteOut;
                    Logo[0] = (byte)0x01; //index
                    Logo[1] = byteOut[2];//index

                }
                else if (byteOut[1] == 0x02)  
                {
                    // This mirrors the logo branch for the scroll wheel: one shared array, with
                    // byte 0 set to 2 and byte 1 set to the effect index.
                    MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteLightingInfo_ScrollWheel = byteOut;
                    MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteLightingInfo_ScrollWheel[0] = (byte)0x02; //index
                    MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteLightingInfo_ScrollWheel[1] = byteOut[2];//index

                    Scroll = byteOut;
                    Scroll[0] = (byte)0x02; //index
                    Scroll[1] = byteOut[2];//index
                }
                else if (byteOut[1] == 0x03)
                {
                    // This mirrors the logo branch for the side button: one shared array, with
                    // byte 0 set to 3 and byte 1 set to the effect index.
                    MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteLightingInfo_SideButton = byteOut;
                    MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteLightingInfo_SideButton[0] = (byte)0x03; //index
                    MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteLightingInfo_SideButton[1] = byteOut[2];//index

                    Side = byteOut;
                    Side[0] = (byte)0x03; //index
                    Side[1] = byteOut[2];//index

                }
        }

        //-------------------------------------------------------------------------------
        // Hue change
        private void SetHSLParamsFromRGB(int nR, int nG, int nB)
        {
            // Converts an RGB color to hue, saturation and lightness. It pushes them into the
            // H/S/L boxes, the S and B sliders, the hue text, the color wheel and the swatch of
            // the effect cbEffect currently selects. Indexes other than 0, 1 and 4 change no color
            // but still run GradientSlider. Any exception is logged through OutputDebugString and
            // swallowed.
            try
            {
                double H = 0, S = 0, L = 0;
                int iHtoString;
                switch (cbEffect.SelectedIndex)
                {
                    case 0:   // Static
                        // The flag stays raised across every control update and is lowered only
                        // after the swatch is set. Text-change handlers that check it, such as
                        // BreathingColorNumUpDown_TextChanged, therefore don't revert values
                        // during the update.
                        UcStaticColorR.bDoNotTriggerTextChange = true;
                        UcStaticColorPicker.RGBtoHSL((double)nR, (double)nG, (double)nB, ref H, ref S, ref L);                        
                        ucColorH_Static.setValue(H);
                        ucColorS_Static.setValue(S);
                        ucColorL_Static.setValue(L);
                        slider_S.Value = S;
                        slider_B.Value = L;
                        // Convert.ToInt32 rounds half to even, so a hue of 120.5 shows as 120 and
                        // 121.5 as 122. The wheel slider receives the same rounded value.
                        iHtoString = Convert.ToInt32(H);
                        TbStaticHue.Text = Convert.ToString(iHtoString);
                        UcStaticColorPicker.ColorWheelSlider.Value = iHtoString;

                        //Set rectangle filled with RGB                        
                        StaticSetColor(Convert.ToByte(nR), Convert.ToByte(nG), Convert.ToByte(nB));
                        UcStaticColorR.bDoNotTriggerTextChange = false;
                        break;
                    case 1:   // Breathing
                        // This follows the Static sequence with the breathing controls;
                        // BreathingSetColor then stores the color into whichever breathing slot is
                        // checked.
                        UcBreathingColorR.bDoNotTriggerTextChange = true;
                        UcBreathingColorPicker.RGBtoHSL((double)nR, (double)nG, (double)nB, ref H, ref S, ref L);
                        
                        ucColorH_Breathing.setValue(H);
                        ucColorS_Breathing.setValue(S);
                        ucColorL_Breathing.setValue(L);
                        slider_S_Breathing.Value = S;
                        slider_B_Breathing.Value = L;
                        iHtoString = Convert.ToInt32(H);
                        TbBreathingHue.Text = Convert.ToString(iHtoString);
                        UcBreathingColorPicker.ColorWheelSlider.Value = iHtoString;

                        //Set rectangle filled with RGB   
                        BreathingSetColor(Convert.ToByte(nR), Convert.ToByte(nG), Convert.ToByte(nB));
                        UcBreathingColorR.bDoNotTriggerTextChange = false;
                        break;
                    // Colorful has no single editable color here, so nothing is synced.
                    case 2:   // Colorful
                        break;
                    case 4:  // Reactive
                        // This follows the Static sequence with the reactive controls and finishes
                        // by storing the color through ReactiveSetColor.
                        UcReactiveColorR.bDoNotTriggerTextChange = true;
                        UcReactiveColorPicker.RGBtoHSL((double)nR, (double)nG, (double)nB, ref H, ref S, ref L);
                        
                        ucColorH_Reactive.setValue(H);
                        ucColorS_Reactive.setValue(S);
                        ucColorL_Reactive.setValue(L);
                        slider_S_Reactive.Value = S;
                        slider_B_Reactive.Value = L;
                        iHtoString = Convert.ToInt32(H);
                        TbReactiveHue.Text = Convert.ToString(iHtoString);
                        UcReactiveColorPicker.ColorWheelSlider.Value = iHtoString;

                        //Set rectangle filled with RGB   
                        ReactiveSetColor(Convert.ToByte(nR), Convert.ToByte(nG), Convert.ToByte(nB));
                        UcReactiveColorR.bDoNotTriggerTextChange = false;
                        break;
                    case 5:

                        break;
                    case 6:

                        break;
                    case 7:

                        break;
                    case 8:

                        break;
                    case 9:

                        break;

                }
                // This runs after every case, including the ones that do nothing, so the gradient
                // slider is redrawn on each call.
                GradientSlider();
            }
            catch (Exception ex)
            {
                OutputDebugString("[Bribetor][SetHSLParamsFromRGB] Exception: " + ex.Message.ToString());
            }
        }

        private void SetRGBParamsFromHSL(double dH, double dS, double dL)
        {
            // Converts hue, saturation and lightness to RGB with the effect's picker. It writes
            // the R, G and B boxes and the H/S/L boxes, then stores the color through the matching
            // Set…Color method. Unlike SetHSLParamsFromRGB, it doesn't move the S and B sliders,
            // since the slider handlers calling it already hold those values. Exceptions are
            // logged and swallowed.
            try
            {
                int iHtoString;
                switch (cbEffect.SelectedIndex)
                {
                    case 0:   // Static                       
                        ColorElements rbg = new ColorElements();
                        // Each component is rounded with Convert.ToInt32 for the number boxes and
                        // with Convert.ToByte for storage; both round to nearest, half to even.
                        rbg = UcStaticColorPicker.HSLtoRGB(dH, dS, dL);
                        
                        // The flag goes up only after the conversion, right before the setValue
                        // calls that would otherwise fire text-change handling.
                        UcStaticColorR.bDoNotTriggerTextChange = true;
                        UcStaticColorR.setValue(Convert.ToInt32(rbg.R));
                        UcStaticColorG.setValue(Convert.ToInt32(rbg.G));
                        UcStaticColorB.setValue(Convert.ToInt32(rbg.B));
                        ucColorH_Static.setValue(dH);
                        ucColorS_Static.setValue(dS);
                        ucColorL_Static.setValue(dL);

                        iHtoString = Convert.ToInt32(dH);
                        TbStaticHue.Text = Convert.ToString(iHtoString);
                        StaticSetColor(Convert.ToByte(rbg.R), Convert.ToByte(rbg.G), Convert.ToByte(rbg.B));
                        UcStaticColorR.bDoNotTriggerTextChange = false;
                        break;
                    case 1:   // Breathing
                        ColorElements rbg_Breathing = new ColorElements();
                        rbg_Breathing = UcBreathingColorPicker.HSLtoRGB(dH, dS, dL);
                        // This does the same for breathing; the result goes to the checked
                        // breathing slot through BreathingSetColor.
                        UcBreathingColorR.bDoNotTriggerTextChange = true;
                        UcBreathingColorR.setValue(Convert.ToInt32(rbg_Breathing.R));
                        UcBreathingColorG.setValue(Convert.ToInt32(rbg_Breathing.G));
                        UcBreathingColorB.setValue(Convert.ToInt32(rbg_Breathing.B));
                        ucColorH_Breathing.setValue(dH);
                        ucColorS_Breathing.setValue(dS);
                        ucColorL_Breathing.setValue(dL);

                        iHtoString = Convert.ToInt32(dH);
                        TbBreathingHue.Text = Convert.ToString(iHtoString);
                        BreathingSetColor(Convert.ToByte(rbg_Breathing.R), Convert.ToByte(rbg_Breathing.G), Convert.ToByte(rbg_Breathing.B));
                        UcBreathingColorR.bDoNotTriggerTextChange = false;
                        break;
                    case 2:   // Colorful
                        break;
                    case 4:  //REACTIVE
                        ColorElements rbg_Reactive = new ColorElements();
                        rbg_Reactive = UcReactiveColorPicker.HSLtoRGB(dH, dS, dL);
                        // This does the same for reactive, storing the result through
                        // ReactiveSetColor.
                        UcReactiveColorR.bDoNotTriggerTextChange = true;
                        UcReactiveColorR.setValue(Convert.ToInt32(rbg_Reactive.R));
                        UcReactiveColorG.setValue(Convert.ToInt32(rbg_Reactive.G));
                        UcReactiveColorB.setValue(Convert.ToInt32(rbg_Reactive.B));
                        ucColorH_Reactive.setValue(dH);
                        ucColorS_Reactive.setValue(dS);
                        ucColorL_Reactive.setValue(dL);

                        iHtoString = Convert.ToInt32(dH);
                        TbReactiveHue.Text = Convert.ToString(iHtoString);
                        ReactiveSetColor(Convert.ToByte(rbg_Reactive.R), Convert.ToByte(rbg_Reactive.G), Convert.ToByte(rbg_Reactive.B));
                        UcReactiveColorR.bDoNotTriggerTextChange = false;
                        break;
                    case 5:

                        break;
                    case 6:

                        break;
                    case 7:

                        break;
                    case 8:

                        break;
                    case 9:

                        break;
                }
                // The gradient slider is redrawn for every effect index, including those whose
                // case does nothing.
                GradientSlider();
            }

            catch (Exception ex)
            {
                OutputDebugString("[Bribetor][SetRGBParamsFromHSL] Exception: " + ex.Message.ToString());
            }
        }
        //---------------------------------------------------------------------------------------
        private void StaticBrightness_Wire_Checked(object sender, RoutedEventArgs e)
        {
            // Choosing a wired brightness option only enables Save; the brightness value itself is
            // not read here.
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex) { OutputDebugString("[Spatha][Lighting][StaticBrightness_Checked] Exception: " + ex.Message.ToString()); }

        }
        private void StaticBrightness_Wireless_Checked(object sender, RoutedEventArgs e)
        {
            // This does the same for the wireless brightness option, which only enables Save.
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex) { OutputDebugString("[Spatha][Lighting][StaticBrightness_Checked] Exception: " + ex.Message.ToString()); }

        }

        /// <summary>
        /// Records the static color that fills bytes 6 to 8 of the report and paints S1_color with
        /// it at full opacity (alpha 255).
        /// </summary>
        private void StaticSetColor(byte rValue, byte gValue, byte bValue)
        {
            LastStaticColor_R = rValue;
            LastStaticColor_G = gValue;
            LastStaticColor_B = bValue;
            S1_color.Background = new SolidColorBrush(Color.FromArgb(((byte)(255)), rValue, gValue, bValue));
        }
       
        private void StaticColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // On a click, builds the color from the picker's two-argument HSLtoRGB, using the
            // saturation and brightness slider values. It writes the color to the R/G/B boxes and
            // stores it, then runs SetHSLParamsFromRGB so the H/S/L boxes, sliders and hue text
            // match. m_bUsingStaticColorPicker stays raised for the whole update.
            try
            {
                BtnSave.IsEnabled = true;

                m_bUsingStaticColorPicker = true;

                ColorElements rbg1 = new ColorElements();

                rbg1 = UcStaticColorPicker.HSLtoRGB(slider_S.Value, slider_B.Value);
                UcStaticColorR.setValue(Convert.ToInt32(rbg1.R));
                UcStaticColorG.setValue(Convert.ToInt32(rbg1.G));
                UcStaticColorB.setValue(Convert.ToInt32(rbg1.B));

                StaticSetColor(Convert.ToByte(rbg1.R), Convert.ToByte(rbg1.G), Convert.ToByte(rbg1.B));
                SetHSLParamsFromRGB(Convert.ToByte(rbg1.R), Convert.ToByte(rbg1.G), Convert.ToByte(rbg1.B));
                m_bUsingStaticColorPicker = false;
            }
            catch (Exception ex) { OutputDebugString("[Spatha][Lighting][StaticColorPicker_MouseLeftButtonDown] Exception: " + ex.Message.ToString()); }
        }

        private void StaticColorPicker_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Save is enabled before the button check, so even hovering over the picker
                // without pressing enables it.
                BtnSave.IsEnabled = true;

                // Moves without the left button held return here, so only dragging changes the
                // color.
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    return;
                }

                // This repeats the click handler's update on every move event while dragging.
                m_bUsingStaticColorPicker = true;

                ColorElements rbg = new ColorElements();

                rbg = UcStaticColorPicker.HSLtoRGB(slider_S.Value, slider_B.Value);
                UcStaticColorR.setValue(Convert.ToInt32(rbg.R));
                UcStaticColorG.setValue(Convert.ToInt32(rbg.G));
                UcStaticColorB.setValue(Convert.ToInt32(rbg.B));

                StaticSetColor(Convert.ToByte(rbg.R), Convert.ToByte(rbg.G), Convert.ToByte(rbg.B));
                SetHSLParamsFromRGB(Convert.ToByte(rbg.R), Convert.ToByte(rbg.G), Convert.ToByte(rbg.B));
                m_bUsingStaticColorPicker = false;
            }
            catch (Exception ex) { OutputDebugString("[Spatha][Lighting][StaticColorPicker_PreviewMouseMove] Exception: " + ex.Message.ToString()); }
        }

        #region
        // Static - S
        private void slider_S_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // m_sliderS_LMouseDown is true only between a left-button press and release on
            // slider_S.
            m_sliderS_LMouseDown = false;
        }
        private void slider_S_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown = true;
        }
        private void slider_S_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            // Only a user drag recomputes the color. Programmatic changes, such as
            // SetHSLParamsFromRGB setting slider_S.Value, leave the flag false and are ignored,
            // which stops the two conversions from triggering each other. m_bColorPicker is
            // cleared on every change, even ignored ones.
            if (m_sliderS_LMouseDown == true)
            {
                double dH;
                // The hue comes from the H box text. If the text doesn't parse as a number, the
                // handler exits without changing the color or enabling Save.
                if (!double.TryParse(ucColorH_Static.tbColor.Text, out dH))
                    return;
                SetRGBParamsFromHSL(dH, slider_S.Value, slider_B.Value);
                int HtoString = Convert.ToInt32(dH);
                TbStaticHue.Text = Convert.ToString(HtoString);
                GradientSlider();

                // Equal R, G and B is a gray with no hue, so the picker is disabled and its marker
                // hidden; for example, 128,128,128.
                if (UcStaticColorR.getValue() == UcStaticColorG.getValue() && UcStaticColorG.getValue() == UcStaticColorB.getValue())
                {
                    UcStaticColorPicker.IsEnabled = false;
                    UcStaticColorPicker.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    UcStaticColorPicker.IsEnabled = true;
                    UcStaticColorPicker.CircleRGB.Visibility = Visibility.Visible;
                }
                BtnSave.IsEnabled = true;
            }
        }
        
        // StaticBrightness - B
        private void slider_B_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown = false;
        }
        private void slider_B_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown = true;
        }
        private void slider_B_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            // This is gated the same way as the saturation slider, by its own mouse-down flag.
            if (m_sliderB_LMouseDown == true)
            {
                double dH;
                if (!double.TryParse(ucColorH_Static.tbColor.Text, out dH))
                    return;
                SetRGBParamsFromHSL(dH, slider_S.Value, slider_B.Value);
                int HtoString = Convert.ToInt32(dH);
                TbStaticHue.Text = Convert.ToString(HtoString);
                GradientSlider();


                // At pure white (255,255,255) or pure black (0,0,0) saturation changes nothing, so
                // the saturation slider is disabled along with the picker. Other grays disable
                // only the picker.
                if (((UcStaticColorR.getValue() == 255) && (UcStaticColorG.getValue() == 255) && (UcStaticColorB.getValue() == 255)) || ((UcStaticColorR.getValue() == 0) && (UcStaticColorG.getValue() == 0) && (UcStaticColorB.getValue() == 0)))
                {
                    slider_S.IsEnabled = false;
                    UcStaticColorPicker.IsEnabled = false;
                    UcStaticColorPicker.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_S.IsEnabled = true;
                    if (UcStaticColorR.getValue() == UcStaticColorG.getValue() && UcStaticColorG.getValue() == UcStaticColorB.getValue())
                    {
                        UcStaticColorPicker.IsEnabled = false;
                        UcStaticColorPicker.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        UcStaticColorPicker.IsEnabled = true;
                        UcStaticColorPicker.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                BtnSave.IsEnabled = true;
            }
        }
        #endregion
        #region
        private void BreathingBrightness_Wire_Checked(object sender, RoutedEventArgs e)
        {
            // Like the static options, choosing this brightness option only enables Save.
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex) { OutputDebugString("[Spatha][Lighting][BreathingBrightness_Checked] Exception: " + ex.Message.ToString()); }
        }

        private void BreathingBrightness_Wireless_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex) { OutputDebugString("[Spatha][Lighting][BreathingBrightness_Checked] Exception: " + ex.Message.ToString()); }
        }

        private void BreathingSetColor(byte rValue, byte gValue, byte bValue)
        {
            // Only a checked slot is written: RBtn_B1 feeds report bytes 9 to 11 and RBtn_B2 feeds
            // bytes 12 to 14, and the checked button is painted with the color.
            if ((bool)RBtn_B1.IsChecked == true)
            {
                LastBreathingColor1_R = rValue;
                LastBreathingColor1_G = gValue;
                LastBreathingColor1_B = bValue;
                RBtn_B1.Background = new SolidColorBrush(Color.FromArgb(((byte)(255)), rValue, gValue, bValue));
            }
            if ((bool)RBtn_B2.IsChecked == true)
            {
                LastBreathingColor2_R = rValue;
                LastBreathingColor2_G = gValue;
                LastBreathingColor2_B = bValue;
                RBtn_B2.Background = new SolidColorBrush(Color.FromArgb(((byte)(255)), rValue, gValue, bValue));
            }


            // These fields are updated whether or not a slot is checked. They are the fallback
            // BreathingColorNumUpDown_TextChanged restores when an edit is rejected.
            m_iLastBreathingColorR = rValue;
            m_iLastBreathingColorG = gValue;
            m_iLastBreathingColorB = bValue;
        }

        private void BreathingColorNumUpDown_TextChanged(object Sender, TextChangedEventArgs e)
        {
            // Validates edits to the breathing R/G/B boxes. Save is enabled first; during a picker
            // update the handler then returns, so the picker's own setValue calls are not
            // validated.
            try
            {
                BtnSave.IsEnabled = true;

                if (m_bUsingBreathingColorPicker)
                    return;

                // If any box is negative, all three are restored from the last accepted color
                // before the conversion below.
                if (UcBreathingColorR.getValue() < 0 || UcBreathingColorG.getValue() < 0 || UcBreathingColorB.getValue() < 0)
                {
                    UcBreathingColorR.setValue(m_iLastBreathingColorR);
                    UcBreathingColorG.setValue(m_iLastBreathingColorG);
                    UcBreathingColorB.setValue(m_iLastBreathingColorB);
                }

                // This RGBtoHSL overload returns a Point, and the new color is accepted only if
                // that point passes the bounds test below.
                Point pt = UcBreathingColorPicker.RGBtoHSL((double)UcBreathingColorR.getValue(), (double)UcBreathingColorG.getValue(), (double)UcBreathingColorB.getValue());

                // X must lie between round((81.4 − Y)/1.732) and round((Y + 81.404)/1.732), and Y
                // between 0 and TriangleGrid.Height. At Y 0 both bounds round to 47, so only X 47
                // passes; at Y 81.4 the range is 0 to 94.
                if (pt.X >= (Math.Round((81.4 - pt.Y) / 1.732, 0)) && pt.X <= (Math.Round((pt.Y + 81.404) / 1.732, 0)) && pt.Y >= 0 && pt.Y <= UcBreathingColorPicker.TriangleGrid.Height)
                {
                    m_iLastBreathingColorR = UcBreathingColorR.getValue();
                    m_iLastBreathingColorG = UcBreathingColorG.getValue();
                    m_iLastBreathingColorB = UcBreathingColorB.getValue();
                }
                else
                {
                    // While a conversion has the flag raised, rejected values are neither reverted
                    // nor stored here; the handler returns before its final BreathingSetColor
                    // call.
                    if (UcBreathingColorR.bDoNotTriggerTextChange == true)
                        return;

                    UcBreathingColorR.setValue(m_iLastBreathingColorR);
                    UcBreathingColorG.setValue(m_iLastBreathingColorG);
                    UcBreathingColorB.setValue(m_iLastBreathingColorB);
                }

                // Stores whichever color survived: the new box values if they were accepted, or
                // otherwise the restored previous ones.
                BreathingSetColor(Convert.ToByte(m_iLastBreathingColorR), Convert.ToByte(m_iLastBreathingColorG), Convert.ToByte(m_iLastBreathingColorB));
            }
            catch (Exception ex) { OutputDebugString("[Spatha][Lighting][BreathingColorNumUpDown_TextChanged] Exception: " + ex.Message.ToString()); }
        }

        private void BreathingColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // This mirrors the static picker click for breathing. m_bUsingBreathingColorPicker
                // makes the text-change handler return early while the boxes are set.
                BtnSave.IsEnabled = true;

                m_bUsingBreathingColorPicker = true;

                ColorElements rbg1 = new ColorElements();

                rbg1 = UcBreathingColorPicker.HSLtoRGB(slider_S_Breathing.Value, slider_B_Breathing.Value);
                UcBreathingColorR.setValue(Convert.ToInt32(rbg1.R));
                UcBreathingColorG.setValue(Convert.ToInt32(rbg1.G));
                UcBreathingColorB.setValue(Convert.ToInt32(rbg1.B));

                BreathingSetColor(Convert.ToByte(rbg1.R), Convert.ToByte(rbg1.G), Convert.ToByte(rbg1.B));
                SetHSLParamsFromRGB(Convert.ToByte(rbg1.R), Convert.ToByte(rbg1.G), Convert.ToByte(rbg1.B));
                m_bUsingBreathingColorPicker = false;
            }
            catch (Exception ex) { OutputDebugString("[Spatha][Lighting][BreathingColorPicker_MouseLeftButtonDown] Exception: " + ex.Message.ToString()); }

        }
        private void BreathingColorPicker_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // As with the static picker, Save is enabled even when the move returns early
                // because no button is held.
                BtnSave.IsEnabled = true;
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    return;
                }

                m_bUsingBreathingColorPicker = true;

                ColorElements rbg = new ColorElements();

                rbg = UcBreathingColorPicker.HSLtoRGB(slider_S_Breathing.Value, slider_B_Breathing.Value);
                UcBreathingColorR.setValue(Convert.ToInt32(rbg.R));
                UcBreathingColorG.setValue(Convert.ToInt32(rbg.G));
                UcBreathingColorB.setValue(Convert.ToInt32(rbg.B));

                BreathingSetColor(Convert.ToByte(rbg.R), Convert.ToByte(rbg.G), Convert.ToByte(rbg.B));
                SetHSLParamsFromRGB(Convert.ToByte(rbg.R), Convert.ToByte(rbg.G), Convert.ToByte(rbg.B));
                m_bUsingBreathingColorPicker = false;
            }
            catch (Exception ex) { OutputDebugString("[Spatha][Lighting][BreathingColorPicker_PreviewMouseMove] Exception: " + ex.Message.ToString()); }
        }

        private void Breathing_Select(object sender, RoutedEventArgs e)
        {
            // Hides both panels, then shows only the one whose radio button raised the event. A
            // sender that isn't a RadioButton makes the cast throw InvalidCastException.
            B1.Visibility = Visibility.Hidden;
            B2.Visibility = Visibility.Hidden;
            if ((RadioButton)sender == RBtn_B1)
                B1.Visibility = Visibility.Visible;
            if ((RadioButton)sender == RBtn_B2)
                B2.Visibility = Visibility.Visible;
        }

        // Breathing - S
        private void slider_S_PreviewMouseLeftButtonUp_Breathing(object sender, MouseButtonEventArgs e)
        {
            // This flag gates slider_S_ValueChanged_Breathing to user drags, just as the static
            // saturation flag does.
            m_sliderS_LMouseDown_Breathing = false;
        }
        private void slider_S_PreviewMouseLeftButtonDown_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Breathing = true;
        }
        private void slider_S_ValueChanged_Breathing(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            // The breathing saturation slider follows the static logic: the hue comes from the
            // breathing H box, and equal R, G and B disables the breathing picker.
            if (m_sliderS_LMouseDown_Breathing == true)
            {
                double dH;
                if (!double.TryParse(ucColorH_Breathing.tbColor.Text, out dH))
                    return;
                SetRGBParamsFromHSL(dH, slider_S_Breathing.Value, slider_B_Breathing.Value);
                int HtoString = Convert.ToInt32(dH);
                TbBreathingHue.Text = Convert.ToString(HtoString);
                GradientSlider();


                if (UcBreathingColorR.getValue() == UcBreathingColorG.getValue() && UcBreathingColorG.getValue() == UcBreathingColorB.getValue())
                {
                    UcBreathingColorPicker.IsEnabled = false;
                    UcBreathingColorPicker.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    UcBreathingColorPicker.IsEnabled = true;
                    UcBreathingColorPicker.CircleRGB.Visibility = Visibility.Visible;
                }
                BtnSave.IsEnabled = true;
            }
        }
        
        // Breathing - B
        private void slider_B_PreviewMouseLeftButtonUp_Breathing(object sender, MouseButtonEventArgs e)
        {
            // This flag gates slider_B_ValueChanged_Breathing to user drags.
            m_sliderB_LMouseDown_Breathing = false;
        }
        private void slider_B_PreviewMouseLeftButtonDown_Breathing(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Breathing = true;
        }
        private void slider_B_ValueChanged_Breathing(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_bColorPicker = false;
            if (m_sliderB_LMouseDown_Breathing == true)
            {
                double dH;
                if (!double.TryParse(ucColorH_Breathing.tbColor.Text, out dH))
                    return;
                SetRGBParamsFromHSL(dH, slider_S_Breathing.Value, slider_B_Breathing.Value);
                int HtoString = Convert.ToInt32(dH);
                TbBreathingHue.Text = Convert.ToString(HtoString);
                GradientSlider();

                // Pure white or black also disables the breathing saturation slider; other grays
                // disable only the breathing picker.
                if (((UcBreathingColorR.getValue() == 255) && (UcBreathingColorG.getValue() == 255) && (UcBreathingColorB.getValue() == 255)) || ((UcBreathingColorR.getValue() == 0) && (UcBreathingColorG.getValue() == 0) && (UcBreathingColorB.getValue() == 0)))
                {
                    slider_S_Breathing.IsEnabled = false;
                    UcBreathingColorPicker.IsEnabled = false;
                    UcBreathingColorPicker.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_S_Breathing.IsEnabled = true;
                    if (UcBreathingColorR.getValue() == UcBreathingColorG.getValue() && UcBreathingColorG.getValue() == UcBreathingColorB.getValue())
                    {
                        UcBreathingColorPicker.IsEnabled = false;
                        UcBreathingColorPicker.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        UcBreathingColorPicker.IsEnabled = true;
                        UcBreathingColorPicker.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
                BtnSave.IsEnabled = true;
            }
        }
        #endregion
        #region
        private void Function_Cb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Any selection change resets the color-cycle colors through ColorCycleDefaultSetting.
            ColorCycleDefaultSetting();
        }

        private void Function_CbItem_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Pressing an item also resets them, so a press that then changes the selection runs
            // the reset twice.
            ColorCycleDefaultSetting();
        }

        private void Function_CbItem_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }
        #endregion

        void Sdcolor_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Picks a color from Default.png at a position set by the Sdcolor value and passes it
            // to ColorCycleCustomSetting. It then repaints rect with a gradient of the twelve
            // color-cycle colors.
            BtnSave.IsEnabled = true;
            // The value is scaled by 16.8 and rounded: 2.5 gives 42, 5 gives 84, and 10 gives 168.
            // The image must be wider than the largest index reached.
            int nSelectIndex = Convert.ToInt32(Sdcolor.Value * 168 / 10);

            // The image is reloaded from the application's site of origin on every value change.
            BitmapImage b = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Spatha/Resource_Spatha/Image/Default.png"));
            // The stride assumes 4 bytes per pixel, and CopyPixels copies the whole image into the
            // buffer.
            int stride = b.PixelWidth * 4;
            int size = b.PixelHeight * stride;
            byte[] pixels = new byte[size];
            
            b.CopyPixels(pixels, stride, 0);

            // The offset has no stride term, so the pixel always comes from the first row. Index
            // 84 reads bytes 336 to 339.
            int startPoint = 4 * nSelectIndex;
            // The bytes are read as blue, green, red, alpha, which matches a 32-bit BGRA pixel
            // layout.
            byte pixB = pixels[startPoint];
            byte pixG = pixels[startPoint + 1];
            byte pixR = pixels[startPoint + 2];
            byte pixA = pixels[startPoint + 3];

            // This must run before the gradient is built, because the gradient reads the
            // LastColorCycleColor arrays.
            ColorCycleCustomSetting(pixR, pixG, pixB);//convert shades back to colors

            LinearGradientBrush newGradBrush = new LinearGradientBrush();
            newGradBrush.StartPoint = new Point(0, 0);
            newGradBrush.EndPoint = new Point(1, 0);

            // Twelve stops sit at offsets 0, 0.09, … 0.99 along a horizontal axis running from
            // (0,0) to (1,0).
            for (int i = 0; i < 12; ++i)
                newGradBrush.GradientStops.Add(new GradientStop(Color.FromRgb(LastColorCycleColor_R[i], LastColorCycleColor_G[i], LastColorCycleColor_B[i]), (i * 0.09)));

            this.rect.Fill = newGradBrush;
      }
  }
}
