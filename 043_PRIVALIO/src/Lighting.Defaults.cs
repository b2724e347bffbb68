/*
 * Restores the lighting page to one of three built-in presets, and applies one effect with a
 * caller-supplied color. Three places are kept in step: the on-screen controls of the static,
 * breathing and wave panels, the profile values stored through IniHelper, and the device, which
 * receives an EffectModeData array through Interface.setEffect. LoadDefault picks its preset from
 * the main page's current profile index. It then uses the saved custom-effect setting to decide
 * whether the stored profile and the device are touched at all. SetSyncEffect takes a 1-based
 * effect number and RGB values and writes them straight through, building fresh EffectModeData
 * objects on each call.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PRIVALIO
{
    /// <summary>
    /// Lighting.xaml 的互動邏輯
    /// </summary>
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Runs one of three preset branches chosen by MainPage's iProfileIndex; any other index
        /// falls through the switch and leaves the controls, the stored profile and the device
        /// untouched. Each branch fills the static, breathing and wave panels in turn. It then
        /// leaves cbEffect on the preset's own effect (2 for case 1, 1 for case 2, 0 for case 3).
        /// Finally, depending on the custom-effect setting, it saves and sends that effect.
        /// </summary>
        public void LoadDefault()
        {

            // This setting gates the end of every branch. A value of 2 skips both the profile
            // write and the device call. A value of 0 runs them and also resets the custom effect
            // through CEDefault. Any other number runs them without that reset. A null value
            // converts to 0; text that is not a whole number makes Convert.ToInt32 throw before
            // any control changes.
            int iCustomProfile = System.Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Customize Effect"));
            EffectModeData[] idata = null;
            // A single-element array is enough here because each branch fills only element 0 with
            // the preset's effect data.
            idata = new EffectModeData[1];
            idata[0] = new EffectModeData();

            switch (MainPage.getInstance().iProfileIndex)
            {
                /*Keying Ripple*/
                case (1):
                    
                    // Each branch starts with Custom_Effect_iniXml on the Customize_Effect
                    // singleton, before any control on this page is changed.
                    Customize_Effect.getInstance().Custom_Effect_iniXml();

                    RBtnColorCycleBrightness_100.IsChecked = true;
                    RbtnSpeedMedium_ColorCycle.IsChecked = true;

                    // The wave pattern canvas is emptied and the pattern box set to index 4 before
                    // LineBrushSlider runs; the wave panel later in this branch moves the box on
                    // to index 3.
                    PatternWaveCanvas.Children.Clear();
                    cbColorPattern_Wave.SelectedIndex = 4;
                    LineBrushSlider();

                    // The text-change flag is held true on all three static color controls while
                    // setValue writes the preset values, and is cleared straight after; the same
                    // pattern repeats below for the breathing and wave controls.
                    ucColorR_Static.bDoNotTriggerTextChange = true;
                    ucColorG_Static.bDoNotTriggerTextChange = true;
                    ucColorB_Static.bDoNotTriggerTextChange = true;


                    // cbEffect is switched to each panel (0 static, 1 breathing, 3 wave) before
                    // that panel's values are written, so each SetHSLParamsFromRGB call runs while
                    // that panel is the selected one.
                    cbEffect.SelectedIndex = 0;
                    ucColorR_Static.setValue(255);
                    ucColorG_Static.setValue(0);
                    ucColorB_Static.setValue(0);
                    SetHSLParamsFromRGB(255, 0, 0);

                    ucColorR_Static.bDoNotTriggerTextChange = false;
                    ucColorG_Static.bDoNotTriggerTextChange = false;
                    ucColorB_Static.bDoNotTriggerTextChange = false;

                    ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    ucColorG_Breathing.bDoNotTriggerTextChange = true;
                    ucColorB_Breathing.bDoNotTriggerTextChange = true;
                    cbEffect.SelectedIndex = 1;

                    /*Breathing*/
                    // Set Breathing Effect default
                    RbtnDoubleColor01_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(0), Convert.ToByte(0)));
                    // Both double-color swatches and the m_setting arrays get the same pair, so
                    // the shown swatches match the stored double colors; elements 0, 1 and 2 of
                    // each array hold R, G and B.
                    RbtnDoubleColor02_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(0), Convert.ToByte(255)));
                    m_setting.BreathingColor_Double01[0] = 255; m_setting.BreathingColor_Double01[1] = 0; m_setting.BreathingColor_Double01[2] = 0;
                    m_setting.BreathingColor_Double02[0] = 255; m_setting.BreathingColor_Double02[1] = 0; m_setting.BreathingColor_Double02[2] = 255;
                    
                    // Single mode is checked, so the single color written below is the active
                    // breathing color while the double pair is only prepared.
                    RbtnSingle_Breathing.IsChecked = true;
                    
                    ucColorR_Breathing.setValue(255);
                    ucColorG_Breathing.setValue(0);
                    ucColorB_Breathing.setValue(0);
                    SetHSLParamsFromRGB(255, 0, 0);
                    // End Of Set Breathing Effect default

                    ucColorR_Breathing.bDoNotTriggerTextChange = false;
                    ucColorG_Breathing.bDoNotTriggerTextChange = false;
                    ucColorB_Breathing.bDoNotTriggerTextChange = false;

                    ucColorR_Wave.bDoNotTriggerTextChange = true;
                    ucColorG_Wave.bDoNotTriggerTextChange = true;
                    ucColorB_Wave.bDoNotTriggerTextChange = true;
                    cbEffect.SelectedIndex = 3;

                    /*Wave*/
                    ucColorR_Wave.setValue(255);
                    ucColorG_Wave.setValue(0);
                    ucColorB_Wave.setValue(0);
                    SetHSLParamsFromRGB(255, 0, 0);

                    cbColorPattern_Wave.SelectedIndex = 3;

                    ucColorR_Wave.bDoNotTriggerTextChange = false;
                    ucColorG_Wave.bDoNotTriggerTextChange = false;
                    ucColorB_Wave.bDoNotTriggerTextChange = false;
                    // cbEffect ends on 2, the same effect number this preset sends to the device
                    // below.
                    cbEffect.SelectedIndex = 2;

                    // For any setting other than 2, the preset is written to the profile and sent
                    // to the device.
                    if (!(iCustomProfile==2))
                    {                    
                    IniHelper.getInstance().setProfile("Lighting", "Effect", "2");
                    
                    // The profile stores speed as 2 while the device data gets iSpeed 32; the two
                    // are set separately here, so changing this preset's speed means editing both.
                    IniHelper.getInstance().setProfile("Lighting", "Speed", "2");              
                    IniHelper.getInstance().setProfile("Lighting", "Lightness", "100");
                    IniHelper.getInstance().setProfile("Lighting", "Direction", "0");

                    idata[0].iSpeed = 32;
                    idata[0].byteSelectedEffect = Convert.ToByte(2);
                    idata[0].byteLightness = 100;
                       
                    // The effect number goes to setEffect both as the first argument and in
                    // byteSelectedEffect; every call in this file keeps the two equal.
                    Interface.getInstance().setEffect(2, idata);
                    }
                    // Only a setting of 0 resets the custom effect, and this runs after the
                    // guarded block whether or not that block ran.
                    if (iCustomProfile == 0)
                        Customize_Effect.getInstance().CEDefault();

                    break;

                /*Starry Night*/
                case (2):

                    Customize_Effect.getInstance().Custom_Effect_iniXml();
                    // This preset checks the breathing brightness, single mode and medium
                    // breathing speed radio buttons rather than the color-cycle ones used by the
                    // first preset.
                    RBtnBreathingBrightness_100.IsChecked = true;
                    RbtnSingle_Breathing.IsChecked = true;
                    RbtnSpeedMedium_DURATION_Breathing.IsChecked = true;

                    PatternWaveCanvas.Children.Clear();
                    cbColorPattern_Wave.SelectedIndex = 4;
                    LineBrushSlider();

                    ucColorR_Static.bDoNotTriggerTextChange = true;
                    ucColorG_Static.bDoNotTriggerTextChange = true;
                    ucColorB_Static.bDoNotTriggerTextChange = true;
                    cbEffect.SelectedIndex = 0;
                    ucColorR_Static.setValue(255);
                    ucColorG_Static.setValue(0);
                    ucColorB_Static.setValue(255);
                    SetHSLParamsFromRGB(255, 0, 255);

                    ucColorR_Static.bDoNotTriggerTextChange = false;
                    ucColorG_Static.bDoNotTriggerTextChange = false;
                    ucColorB_Static.bDoNotTriggerTextChange = false;

                    ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    ucColorG_Breathing.bDoNotTriggerTextChange = true;
                    ucColorB_Breathing.bDoNotTriggerTextChange = true;
                    cbEffect.SelectedIndex = 1;

                    /*Breathing*/
                    // Set Breathing Effect default
                    RbtnDoubleColor01_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(0), Convert.ToByte(0)));
                    // The second double color is the same 255, 0, 255 in all three presets; here
                    // it also equals this preset's single color.
                    RbtnDoubleColor02_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(0), Convert.ToByte(255)));
                    m_setting.BreathingColor_Double01[0] = 255; m_setting.BreathingColor_Double01[1] = 0; m_setting.BreathingColor_Double01[2] = 0;
                    m_setting.BreathingColor_Double02[0] = 255; m_setting.BreathingColor_Double02[1] = 0; m_setting.BreathingColor_Double02[2] = 255;

                    RbtnSingle_Breathing.IsChecked = true;
                    
                    ucColorR_Breathing.setValue(255);
                    ucColorG_Breathing.setValue(0);
                    ucColorB_Breathing.setValue(255);
                    SetHSLParamsFromRGB(255, 0, 255);
                    // End Of Set Breathing Effect default

                    ucColorR_Breathing.bDoNotTriggerTextChange = false;
                    ucColorG_Breathing.bDoNotTriggerTextChange = false;
                    ucColorB_Breathing.bDoNotTriggerTextChange = false;

                    ucColorR_Wave.bDoNotTriggerTextChange = true;
                    ucColorG_Wave.bDoNotTriggerTextChange = true;
                    ucColorB_Wave.bDoNotTriggerTextChange = true;
                    cbEffect.SelectedIndex = 3;

                    /*Wave*/
                    ucColorR_Wave.setValue(255);
                    ucColorG_Wave.setValue(0);
                    ucColorB_Wave.setValue(255);
                    SetHSLParamsFromRGB(255, 0, 255);

                    cbColorPattern_Wave.SelectedIndex = 3;

                    ucColorR_Wave.bDoNotTriggerTextChange = false;
                    ucColorG_Wave.bDoNotTriggerTextChange = false;
                    ucColorB_Wave.bDoNotTriggerTextChange = false;
                    // cbEffect ends on 1, matching the breathing effect sent below.
                    cbEffect.SelectedIndex = 1;
                    if (!(iCustomProfile == 2))
                    {
                    // Breathing is sent with single color 255, 0, 255, speed 30 and direction 255.
                    // The profile records the same color under the Breathing section, but stores
                    // speed as 1.
                    idata[0].iSpeed = 30;
                    idata[0].byteLightness = 100;
                    idata[0].byteDirection = 255;
                    idata[0].byteSingleDouble = 0;
                    idata[0].byteColorR = Convert.ToByte(255);
                    idata[0].byteColorG = Convert.ToByte(0);
                    idata[0].byteColorB = Convert.ToByte(255);                                      

                    IniHelper.getInstance().setProfile("Lighting", "Effect", "1");
                    IniHelper.getInstance().setProfile("Breathing", "ColorR", "255");
                    IniHelper.getInstance().setProfile("Breathing", "ColorG", "0");
                    IniHelper.getInstance().setProfile("Breathing", "ColorB", "255");
                    IniHelper.getInstance().setProfile("Breathing", "Single", "0");
                    IniHelper.getInstance().setProfile("Lighting", "Speed", "1");
                    IniHelper.getInstance().setProfile("Lighting", "Lightness", "100");
                    IniHelper.getInstance().setProfile("Lighting", "Direction", "255");
                    idata[0].byteSelectedEffect = Convert.ToByte(1);

                    Interface.getInstance().setEffect(1,idata);                  
                    }
                    
                    if (iCustomProfile == 0)
                        Customize_Effect.getInstance().CEDefault();

                    break;

                /*Stable Flame*/
                case (3):

                    Customize_Effect.getInstance().Custom_Effect_iniXml();

                    // Only the static brightness radio is set here, and no iSpeed is set on the
                    // data sent below.
                    RBtnStaticBrightness_100.IsChecked = true;

                    PatternWaveCanvas.Children.Clear();
                    cbColorPattern_Wave.SelectedIndex = 4;
                    LineBrushSlider();

                    ucColorR_Static.bDoNotTriggerTextChange = true;
                    ucColorG_Static.bDoNotTriggerTextChange = true;
                    ucColorB_Static.bDoNotTriggerTextChange = true;
                    cbEffect.SelectedIndex = 0;

                    ucColorR_Static.setValue(209);
                    ucColorG_Static.setValue(80);
                    ucColorB_Static.setValue(0);
                    SetHSLParamsFromRGB(209, 80, 0);

                    ucColorR_Static.bDoNotTriggerTextChange = false;
                    ucColorG_Static.bDoNotTriggerTextChange = false;
                    ucColorB_Static.bDoNotTriggerTextChange = false;

                    ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    ucColorG_Breathing.bDoNotTriggerTextChange = true;
                    ucColorB_Breathing.bDoNotTriggerTextChange = true;
                    cbEffect.SelectedIndex = 1;

                    /*Breathing*/
                    // Set Breathing Effect default
                    RbtnDoubleColor01_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(209), Convert.ToByte(80), Convert.ToByte(0)));
                    // The first double color takes this preset's 209, 80, 0, while the second
                    // stays 255, 0, 255 as in the other presets.
                    RbtnDoubleColor02_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(0), Convert.ToByte(255)));
                    m_setting.BreathingColor_Double01[0] = 209; m_setting.BreathingColor_Double01[1] = 80; m_setting.BreathingColor_Double01[2] = 0;
                    m_setting.BreathingColor_Double02[0] = 255; m_setting.BreathingColor_Double02[1] = 0; m_setting.BreathingColor_Double02[2] = 255;

                    RbtnSingle_Breathing.IsChecked = true;
                    
                    ucColorR_Breathing.setValue(209);
                    ucColorG_Breathing.setValue(80);
                    ucColorB_Breathing.setValue(0);
                    SetHSLParamsFromRGB(209, 80, 0);
                    // End Of Set Breathing Effect default

                    ucColorR_Breathing.bDoNotTriggerTextChange = false;
                    ucColorG_Breathing.bDoNotTriggerTextChange = false;
                    ucColorB_Breathing.bDoNotTriggerTextChange = false;

                    ucColorR_Wave.bDoNotTriggerTextChange = true;
                    ucColorG_Wave.bDoNotTriggerTextChange = true;
                    ucColorB_Wave.bDoNotTriggerTextChange = true;
                    cbEffect.SelectedIndex = 3;

                    ucColorR_Wave.setValue(209);
                    ucColorG_Wave.setValue(80);
                    ucColorB_Wave.setValue(0);
                    SetHSLParamsFromRGB(209, 80, 0);

                    cbColorPattern_Wave.SelectedIndex = 3;

                    ucColorR_Wave.bDoNotTriggerTextChange = false;
                    ucColorG_Wave.bDoNotTriggerTextChange = false;
                    ucColorB_Wave.bDoNotTriggerTextChange = false;
                    // cbEffect ends on 0, the static effect this preset sends.
                    cbEffect.SelectedIndex = 0;
                    if (!(iCustomProfile == 2))
                        {
                    // The color 209, 80, 0 goes to the device and to the Static section of the
                    // profile. No Speed key is written for this preset, so any stored speed keeps
                    // its earlier value.
                    idata[0].byteLightness = 100;
                    idata[0].byteRandColor = 0;
                    idata[0].byteDirection = 255;
                    idata[0].byteSingleDouble = 0;
                    idata[0].byteColorR = Convert.ToByte(209);
                    idata[0].byteColorG = Convert.ToByte(80);
                    idata[0].byteColorB = Convert.ToByte(0);
                    
                    IniHelper.getInstance().setProfile("Lighting", "Effect", "0");
                    IniHelper.getInstance().setProfile("Static", "ColorR", "209");
                    IniHelper.getInstance().setProfile("Static", "ColorG", "80");
                    IniHelper.getInstance().setProfile("Static", "ColorB", "0");
                    IniHelper.getInstance().setProfile("Lighting", "Lightness", "100");
                    IniHelper.getInstance().setProfile("Lighting", "Direction", "255");
                    idata[0].byteSelectedEffect = Convert.ToByte(0);
                    
                    Interface.getInstance().setEffect(0, idata);
                        }
                    if(iCustomProfile == 0)
                        Customize_Effect.getInstance().CEDefault();
                                        
                    break;
            }

        }  // End of Load Default


        /// <summary>
        /// Applies effect iEffectIndex with the given color: 1 fills the static panel, 2 fills the
        /// breathing panel, 3 sends effect 2 with a zero color. The profile and cbEffect are
        /// updated first, then the matching panel and the device. For example, SetSyncEffect(2, 0,
        /// 128, 255) stores Effect "1", selects cbEffect index 1, fills the breathing controls and
        /// sends effect 1 at speed 30. Indices outside 1 to 3 still update the profile and combo
        /// box but send nothing.
        /// </summary>
        public void SetSyncEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
            // Effect is stored before any byte conversion. A color outside 0 to 255 makes
            // Convert.ToByte throw with the new Effect already saved but no color written.
            IniHelper.getInstance().setProfile("Lighting", "Effect", (iEffectIndex - 1).ToString());

            EffectModeData[] idata = null;
            // All five elements are created so none is null, though only element 0 is filled
            // before the array is sent.
            idata = new EffectModeData[5];
            for (int i = 0; i < 5; i++)
                idata[i] = new EffectModeData();

            idata[0].byteColorR = Convert.ToByte(iColorR);
            idata[0].byteColorG = Convert.ToByte(iColorG);
            idata[0].byteColorB = Convert.ToByte(iColorB);

            // The color goes to the Lighting section for every effect, unlike LoadDefault, which
            // writes to the Static or Breathing sections.
            IniHelper.getInstance().setProfile("Lighting", "ColorR", iColorR.ToString());
            IniHelper.getInstance().setProfile("Lighting", "ColorG", iColorG.ToString());
            IniHelper.getInstance().setProfile("Lighting", "ColorB", iColorB.ToString());

            cbEffect.SelectedIndex = iEffectIndex - 1;
           
            if (iEffectIndex == 1)
            {
                ucColorR_Static.bDoNotTriggerTextChange = true;
                
                ucColorR_Static.setValue(iColorR);
                ucColorG_Static.setValue(iColorG);
                ucColorB_Static.setValue(iColorB);

                ucColorR_Static.bDoNotTriggerTextChange = false;
                // The static effect is sent at lightness 100 with the color set above; no speed is
                // set.
                idata[0].byteLightness = 100;
                idata[0].byteSelectedEffect = Convert.ToByte(0);

                Interface.getInstance().setEffect(0, idata);
            }
            else if (iEffectIndex == 2)
            {
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(iColorR);
                ucColorG_Breathing.setValue(iColorG);
                ucColorB_Breathing.setValue(iColorB);
                ucColorR_Breathing.bDoNotTriggerTextChange = false;

                idata[0].byteSelectedEffect = Convert.ToByte(1);
                // Breathing uses the same speed 30 and lightness 100 as the second preset in
                // LoadDefault.
                idata[0].iSpeed = 30;
                idata[0].byteLightness = 100;

                Interface.getInstance().setEffect(1, idata);
            }
            else if (iEffectIndex == 3)
            {
                // Effect 3 ignores the caller's color: the device data and the Lighting color keys
                // are reset to 0, overwriting the values stored just above.
                idata[0].byteColorR = 0;
                idata[0].byteColorG = 0;
                idata[0].byteColorB = 0;

                IniHelper.getInstance().setProfile("Lighting", "ColorR", "0");
                IniHelper.getInstance().setProfile("Lighting", "ColorG", "0");
                IniHelper.getInstance().setProfile("Lighting", "ColorB", "0");


                idata[0].byteSelectedEffect = Convert.ToByte(2);
                idata[0].byteLightness = 100;
                // Speed 32 and lightness 100 match the device data that LoadDefault's first preset
                // sends for effect 2.
                idata[0].iSpeed = 32;
                idata[0].byteSingleDouble = 0;
                idata[0].byteRandColor = 0;

                Interface.getInstance().setEffect(2, idata);
            }
            
        }
    }
}
