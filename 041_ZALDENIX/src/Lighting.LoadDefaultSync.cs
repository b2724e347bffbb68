/*
 * Resets the lighting page to one of three preset profiles chosen by MainPage's iProfileIndex, and
 * applies a single effect with a given color when SetSyncEffect is called. Every preset path first
 * fills the effect combo, radio buttons and every effect's color pickers with the preset's values.
 * Then, unless the "Customize Effect" value read at the start equals 2, it writes the matching
 * keys through IniHelper and sends an EffectModeData array to Interface.setEffect. When that value
 * is 0, Customize_Effect's CEDefault runs after the send. SetSyncEffect turns a 1-based effect
 * index into the 0-based number it stores and sends, and records the color under the Lighting
 * section.
 */
using System;
using System.Windows.Controls;
using System.Management;
using System.Windows.Threading;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Media;

namespace ZALDENIX
{
    /// <summary>
    /// Interaction logic for Lighting.xaml
    /// </summary>
    public partial class Lighting : UserControl
    {
        #region LoadDefault

        /// <summary>
        /// Only profile indices 1, 2 and 3 have a case; any other value leaves the UI, the ini and
        /// the device untouched, because the switch has no default.
        /// </summary>
        public void LoadDefault()
        {
            // The value chooses how far each preset goes. With 0, the code writes the ini, sends
            // the effect and calls CEDefault. With 1, it writes and sends but skips CEDefault.
            // With 2, only the UI is updated. A null value converts to 0, and a non-numeric string
            // throws FormatException before anything changes.
            int iCE = Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Customize Effect"));
            // A one-element array is enough for the presets, since only element 0 is filled before
            // setEffect. SetSyncEffect uses five elements instead.
            EffectModeData[] EffectModeDatas = new EffectModeData[1];
            // Every slot gets a fresh EffectModeData so fields can be assigned on element 0;
            // fields not set below keep that object's initial values.
            for (int i = 0; i < 1; i++)
            {
                EffectModeDatas[i] = new EffectModeData();
            }

            // Each case follows the same order: UI selection, pattern reset, picker colors, then
            // the ini write and device send, then CEDefault.
            switch (MainPage.getInstance().iProfileIndex)
            {
                #region Aura Sync

                case 1:
                    {
                        // Combo index 2 lines up with the effect number 2 written to the ini and
                        // passed to setEffect below.
                        cbEffect.SelectedIndex = 2;
                        RBtnColorCycleBrightness_100.IsChecked = true;
                        RbtnSpeedMedium_ColorCycle.IsChecked = true;

                        // Both pattern canvases are emptied and their combos set to index 5 before
                        // LineBrushSlider and LineBrushSlider_Ripple run, so those calls see the
                        // new selection. The other two presets repeat the same four steps.
                        PatternWaveCanvas.Children.Clear();
                        cbColorPattern_Wave.SelectedIndex = 5;
                        PatternRippleCanvas.Children.Clear();
                        cbColorPattern_Ripple.SelectedIndex = 5;
                        LineBrushSlider();
                        LineBrushSlider_Ripple();

                        #region Color Value

                        // The flag is raised on the R control around the three setValue calls and
                        // lowered afterwards. Each of the nine pickers below follows this set,
                        // three values, clear order. A new picker block should keep the final
                        // false assignment.
                        ucColorR_Static.bDoNotTriggerTextChange = true;
                        ucColorR_Static.setValue(255);
                        ucColorG_Static.setValue(0);
                        ucColorB_Static.setValue(0);
                        ucColorR_Static.bDoNotTriggerTextChange = false;

                        ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        ucColorR_Breathing.setValue(255);
                        ucColorG_Breathing.setValue(0);
                        ucColorB_Breathing.setValue(0);
                        ucColorR_Breathing.bDoNotTriggerTextChange = false;

                        ucColorR_Wave.bDoNotTriggerTextChange = true;
                        ucColorR_Wave.setValue(255);
                        ucColorG_Wave.setValue(0);
                        ucColorB_Wave.setValue(0);
                        ucColorR_Wave.bDoNotTriggerTextChange = false;

                        ucColorR_Ripple.bDoNotTriggerTextChange = true;
                        ucColorR_Ripple.setValue(255);
                        ucColorG_Ripple.setValue(0);
                        ucColorB_Ripple.setValue(0);
                        ucColorR_Ripple.bDoNotTriggerTextChange = false;

                        ucColorR_Reactive.bDoNotTriggerTextChange = true;
                        ucColorR_Reactive.setValue(255);
                        ucColorG_Reactive.setValue(0);
                        ucColorB_Reactive.setValue(0);
                        ucColorR_Reactive.bDoNotTriggerTextChange = false;

                        ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                        ucColorR_StarryNight.setValue(255);
                        ucColorG_StarryNight.setValue(0);
                        ucColorB_StarryNight.setValue(0);
                        ucColorR_StarryNight.bDoNotTriggerTextChange = false;

                        ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                        ucColorR_Quicksand.setValue(255);
                        ucColorG_Quicksand.setValue(0);
                        ucColorB_Quicksand.setValue(0);
                        ucColorR_Quicksand.bDoNotTriggerTextChange = false;

                        ucColorR_Current.bDoNotTriggerTextChange = true;
                        ucColorR_Current.setValue(255);
                        ucColorG_Current.setValue(0);
                        ucColorB_Current.setValue(0);
                        ucColorR_Current.bDoNotTriggerTextChange = false;

                        ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                        ucColorR_RainDrop.setValue(255);
                        ucColorG_RainDrop.setValue(0);
                        ucColorB_RainDrop.setValue(0);
                        ucColorR_RainDrop.bDoNotTriggerTextChange = false;

                        #endregion
                        // For iCE 0 or 1 this branch runs; for 2 it is skipped, so the device and
                        // ini keep whatever they already hold while the UI shows the preset.
                        if (iCE != 2)
                        {
                            // The ini values mirror what is sent: Effect 2, Speed 3 and Lightness
                            // 100 match byteSelectedEffect, iSpeed and byteLightness below.
                            // RandColor, Direction and Width go to the ini only, so the data
                            // object keeps its initial values for those fields.
                            IniHelper.getInstance().setProfile("Lighting", "Effect", 2.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "Speed", 3.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "Lightness", 100.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "RandColor", 0.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "Direction", 0.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "Width", 0.ToString());


                            EffectModeDatas[0].iSpeed = 3;
                            EffectModeDatas[0].byteSelectedEffect = Convert.ToByte(2);
                            EffectModeDatas[0].byteLightness = 100;


                            // The first argument and byteSelectedEffect both carry 2; each preset
                            // keeps these two numbers equal.
                            Interface.getInstance().setEffect(2, EffectModeDatas);
                        }
                        // CEDefault runs only when iCE is exactly 0, after the effect has been
                        // sent.
                        if (iCE == 0)
                        {
                            Customize_Effect.getInstance().CEDefault();
                        }

                    }
                    break;

                #endregion
                #region GG Sync

                case 2:
                    {
                        // Combo index 1 pairs with the effect number 1 stored at the Lighting
                        // Effect key and passed to setEffect at the end of this case.
                        cbEffect.SelectedIndex = 1;
                        RbtnSingle_Breathing.IsChecked = true;
                        RbtnSingleColor_Breathing.IsChecked = true;
                        RBtnBreathingBrightness_100.IsChecked = true;
                        RbtnSpeedMedium_DURATION_Breathing.IsChecked = true;
                        PatternWaveCanvas.Children.Clear();
                        cbColorPattern_Wave.SelectedIndex = 5;
                        PatternRippleCanvas.Children.Clear();
                        cbColorPattern_Ripple.SelectedIndex = 5;
                        LineBrushSlider();
                        LineBrushSlider_Ripple();

                        #region Color Value

                        // Every picker in this preset gets (255, 0, 255), the same color sent in
                        // byteColorR/G/B and stored under Breathing ColorR/G/B.
                        ucColorR_Static.bDoNotTriggerTextChange = true;
                        ucColorR_Static.setValue(255);
                        ucColorG_Static.setValue(0);
                        ucColorB_Static.setValue(255);
                        ucColorR_Static.bDoNotTriggerTextChange = false;

                        ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        ucColorR_Breathing.setValue(255);
                        ucColorG_Breathing.setValue(0);
                        ucColorB_Breathing.setValue(255);
                        ucColorR_Breathing.bDoNotTriggerTextChange = false;

                        ucColorR_Wave.bDoNotTriggerTextChange = true;
                        ucColorR_Wave.setValue(255);
                        ucColorG_Wave.setValue(0);
                        ucColorB_Wave.setValue(255);
                        ucColorR_Wave.bDoNotTriggerTextChange = false;

                        ucColorR_Ripple.bDoNotTriggerTextChange = true;
                        ucColorR_Ripple.setValue(255);
                        ucColorG_Ripple.setValue(0);
                        ucColorB_Ripple.setValue(255);
                        ucColorR_Ripple.bDoNotTriggerTextChange = false;

                        ucColorR_Reactive.bDoNotTriggerTextChange = true;
                        ucColorR_Reactive.setValue(255);
                        ucColorG_Reactive.setValue(0);
                        ucColorB_Reactive.setValue(255);
                        ucColorR_Reactive.bDoNotTriggerTextChange = false;

                        ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                        ucColorR_StarryNight.setValue(255);
                        ucColorG_StarryNight.setValue(0);
                        ucColorB_StarryNight.setValue(255);
                        ucColorR_StarryNight.bDoNotTriggerTextChange = false;

                        ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                        ucColorR_Quicksand.setValue(255);
                        ucColorG_Quicksand.setValue(0);
                        ucColorB_Quicksand.setValue(255);
                        ucColorR_Quicksand.bDoNotTriggerTextChange = false;

                        ucColorR_Current.bDoNotTriggerTextChange = true;
                        ucColorR_Current.setValue(255);
                        ucColorG_Current.setValue(0);
                        ucColorB_Current.setValue(255);
                        ucColorR_Current.bDoNotTriggerTextChange = false;

                        ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                        ucColorR_RainDrop.setValue(255);
                        ucColorG_RainDrop.setValue(0);
                        ucColorB_RainDrop.setValue(255);
                        ucColorR_RainDrop.bDoNotTriggerTextChange = false;

                        #endregion

                        if (iCE != 2)
                        {
                            // Direction and Width are 255 both here and in the ini keys written
                            // below, so the two stay in step.
                            EffectModeDatas[0].iSpeed = 4;
                            EffectModeDatas[0].byteLightness = 100;
                            EffectModeDatas[0].byteRandColor = 0;
                            EffectModeDatas[0].byteDirection = 255;
                            EffectModeDatas[0].byteWidth = 255;

                            // This path stores 0 in byteSingleDouble and 1 in the ini Breathing
                            // Single key; the two are separate values, each written with its own
                            // number.
                            EffectModeDatas[0].byteSingleDouble = 0;
                            EffectModeDatas[0].byteColorR = Convert.ToByte(255);
                            EffectModeDatas[0].byteColorG = Convert.ToByte(0);
                            EffectModeDatas[0].byteColorB = Convert.ToByte(255);

                            // Only the Effect key is written before the Breathing keys. Speed,
                            // Lightness, RandColor, Direction and Width follow after the color
                            // blocks, and all are written before the device call.
                            IniHelper.getInstance().setProfile("Lighting", "Effect", 1.ToString());

                            #region Breathing

                            // The Breathing single color matches the picker and data values set
                            // above, so reading the ini back reproduces the same purple.
                            IniHelper.getInstance().setProfile("Breathing", "ColorR", 255.ToString());
                            IniHelper.getInstance().setProfile("Breathing", "ColorG", 0.ToString());
                            IniHelper.getInstance().setProfile("Breathing", "ColorB", 255.ToString());

                            #endregion

                            #region Double

                            // The two double-mode colors are stored even though single mode is
                            // selected, so those keys hold defined values. The first is (255, 0,
                            // 0) and the second (255, 0, 255).
                            IniHelper.getInstance().setProfile("Breathing", "Color_Double01_R", 255.ToString());
                            IniHelper.getInstance().setProfile("Breathing", "Color_Double01_G", 0.ToString());
                            IniHelper.getInstance().setProfile("Breathing", "Color_Double01_B", 0.ToString());

                            IniHelper.getInstance().setProfile("Breathing", "Color_Double02_R", 255.ToString());
                            IniHelper.getInstance().setProfile("Breathing", "Color_Double02_G", 0.ToString());
                            IniHelper.getInstance().setProfile("Breathing", "Color_Double02_B", 255.ToString());


                            #endregion
                            IniHelper.getInstance().setProfile("Breathing", "Single", 1.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "Speed", 4.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "Lightness", 100.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "RandColor", 0.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "Direction", 255.ToString());//Up
                            IniHelper.getInstance().setProfile("Lighting", "Width", 255.ToString());


                            // byteSelectedEffect is set just before the send, and the setEffect
                            // argument uses the same number 1.
                            EffectModeDatas[0].byteSelectedEffect = Convert.ToByte(1);
                            Interface.getInstance().setEffect(1, EffectModeDatas);
                        }
                        if (iCE == 0)
                        {
                            Customize_Effect.getInstance().CEDefault();
                        }

                    }
                    break;

                #endregion
                #region CROSSHAIR SYNC

                case 3:
                    {
                        // Combo index 7 matches effect number 7 written and sent below. The radio
                        // buttons pick single mode, downward direction, 100 brightness and medium
                        // speed for Quicksand.
                        cbEffect.SelectedIndex = 7;
                        RbtnSingle_Quicksand.IsChecked = true;
                        RbtnDiractionDown_Quicksand.IsChecked = true;
                        RBtnQuicksandBrightness_100.IsChecked = true;
                        RbtnSpeedMedium_Quicksand.IsChecked = true;
                        PatternWaveCanvas.Children.Clear();
                        cbColorPattern_Wave.SelectedIndex = 5;
                        PatternRippleCanvas.Children.Clear();
                        cbColorPattern_Ripple.SelectedIndex = 5;
                        LineBrushSlider();
                        LineBrushSlider_Ripple();

                        #region Color Value

                        // All pickers get (209, 80, 0). The Quicksand data sent below instead uses
                        // the six row colors, which are not shown in any picker.
                        ucColorR_Static.bDoNotTriggerTextChange = true;
                        ucColorR_Static.setValue(209);
                        ucColorG_Static.setValue(80);
                        ucColorB_Static.setValue(0);
                        ucColorR_Static.bDoNotTriggerTextChange = false;

                        ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        ucColorR_Breathing.setValue(209);
                        ucColorG_Breathing.setValue(80);
                        ucColorB_Breathing.setValue(0);
                        ucColorR_Breathing.bDoNotTriggerTextChange = false;

                        ucColorR_Wave.bDoNotTriggerTextChange = true;
                        ucColorR_Wave.setValue(209);
                        ucColorG_Wave.setValue(80);
                        ucColorB_Wave.setValue(0);
                        ucColorR_Wave.bDoNotTriggerTextChange = false;

                        ucColorR_Ripple.bDoNotTriggerTextChange = true;
                        ucColorR_Ripple.setValue(209);
                        ucColorG_Ripple.setValue(80);
                        ucColorB_Ripple.setValue(0);
                        ucColorR_Ripple.bDoNotTriggerTextChange = false;

                        ucColorR_Reactive.bDoNotTriggerTextChange = true;
                        ucColorR_Reactive.setValue(209);
                        ucColorG_Reactive.setValue(80);
                        ucColorB_Reactive.setValue(0);
                        ucColorR_Reactive.bDoNotTriggerTextChange = false;

                        ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                        ucColorR_StarryNight.setValue(209);
                        ucColorG_StarryNight.setValue(80);
                        ucColorB_StarryNight.setValue(0);
                        ucColorR_StarryNight.bDoNotTriggerTextChange = false;

                        ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                        ucColorR_Quicksand.setValue(209);
                        ucColorG_Quicksand.setValue(80);
                        ucColorB_Quicksand.setValue(0);
                        ucColorR_Quicksand.bDoNotTriggerTextChange = false;

                        ucColorR_Current.bDoNotTriggerTextChange = true;
                        ucColorR_Current.setValue(209);
                        ucColorG_Current.setValue(80);
                        ucColorB_Current.setValue(0);
                        ucColorR_Current.bDoNotTriggerTextChange = false;

                        ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                        ucColorR_RainDrop.setValue(209);
                        ucColorG_RainDrop.setValue(80);
                        ucColorB_RainDrop.setValue(0);
                        ucColorR_RainDrop.bDoNotTriggerTextChange = false;

                        #endregion
                        if (iCE != 2)
                        {
                            // iSpeed 7 and byteDirection 2 equal the Speed and Direction ini
                            // values written below, and Direction 2 is marked Down there, matching
                            // the radio button checked above.
                            EffectModeDatas[0].iSpeed = 7;
                            EffectModeDatas[0].byteLightness = 100;
                            EffectModeDatas[0].byteRandColor = 0;
                            EffectModeDatas[0].byteDirection = 2;
                            EffectModeDatas[0].byteWidth = 255;

                            // Each RowN triple below equals the ini keys QuicksandColor0N_R/G/B.
                            // For example, Row1's blue 0x10 is 16, the value stored for
                            // QuicksandColor01_B.
                            EffectModeDatas[0].byteColorR_Row1 = Convert.ToByte(255);
                            EffectModeDatas[0].byteColorG_Row1 = Convert.ToByte(0);
                            EffectModeDatas[0].byteColorB_Row1 = Convert.ToByte(0x10);

                            EffectModeDatas[0].byteColorR_Row2 = Convert.ToByte(232);
                            EffectModeDatas[0].byteColorG_Row2 = Convert.ToByte(0);
                            EffectModeDatas[0].byteColorB_Row2 = Convert.ToByte(255);

                            EffectModeDatas[0].byteColorR_Row3 = Convert.ToByte(0);
                            EffectModeDatas[0].byteColorG_Row3 = Convert.ToByte(2);
                            EffectModeDatas[0].byteColorB_Row3 = Convert.ToByte(255);

                            EffectModeDatas[0].byteColorR_Row4 = Convert.ToByte(0);
                            EffectModeDatas[0].byteColorG_Row4 = Convert.ToByte(255);
                            EffectModeDatas[0].byteColorB_Row4 = Convert.ToByte(249);

                            EffectModeDatas[0].byteColorR_Row5 = Convert.ToByte(0);
                            EffectModeDatas[0].byteColorG_Row5 = Convert.ToByte(255);
                            EffectModeDatas[0].byteColorB_Row5 = Convert.ToByte(8);

                            EffectModeDatas[0].byteColorR_Row6 = Convert.ToByte(233);
                            EffectModeDatas[0].byteColorG_Row6 = Convert.ToByte(255);
                            EffectModeDatas[0].byteColorB_Row6 = Convert.ToByte(0);

                            // This preset's Lighting keys differ from the first preset's: Effect
                            // 7, Speed 7, Direction 2 and Width 255, with Lightness 100 and
                            // RandColor 0.
                            IniHelper.getInstance().setProfile("Lighting", "Effect", 7.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "Speed", 7.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "Lightness", 100.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "RandColor", 0.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "Direction", 2.ToString());//Down
                            IniHelper.getInstance().setProfile("Lighting", "Width", 255.ToString());

                            #region Quicksand

                            // Six color slots are written in the same order as the Row1 to Row6
                            // fields, so slot N in the ini always describes row N sent to the
                            // device.
                            IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor01_R", 255.ToString());
                            IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor01_G", 0.ToString());
                            IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor01_B", 16.ToString());

                            IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor02_R", 232.ToString());
                            IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor02_G", 0.ToString());
                            IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor02_B", 255.ToString());

                            IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor03_R", 0.ToString());
                            IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor03_G", 2.ToString());
                            IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor03_B", 255.ToString());

                            IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor04_R", 0.ToString());
                            IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor04_G", 255.ToString());
                            IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor04_B", 249.ToString());

                            IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor05_R", 0.ToString());
                            IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor05_G", 255.ToString());
                            IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor05_B", 8.ToString());

                            IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor06_R", 233.ToString());
                            IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor06_G", 255.ToString());
                            IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor06_B", 0.ToString());

                            #endregion


                            // The effect number 7 goes into both byteSelectedEffect and the
                            // setEffect argument.
                            EffectModeDatas[0].byteSelectedEffect = Convert.ToByte(7);
                            Interface.getInstance().setEffect(7, EffectModeDatas);
                        }
                        // The same iCE rule as the other presets applies: only 0 triggers
                        // CEDefault.
                        if (iCE == 0)
                        {
                            Customize_Effect.getInstance().CEDefault();
                        }

                    }
                    break;
                #endregion
            }

        }

        #endregion
        #region SetSyncEffect

        /// <summary>
        /// iEffectIndex is 1-based: 1 Static, 2 Breathing, 3 Color cycle. For example, 2 stores "1"
        /// as the Effect key and calls setEffect(1). Any other index still writes the Effect key
        /// and the three color keys, but sends nothing.
        /// </summary>
        public void SetSyncEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
            // The Effect key is written first. If a color below lies outside 0 to 255,
            // Convert.ToByte throws OverflowException after this write, leaving the new Effect in
            // the ini without the colors or a device call.
            IniHelper.getInstance().setProfile("Lighting", "Effect", (iEffectIndex - 1).ToString());
            EffectModeData[] data = null;
            // Five elements are created, but only data[0] is filled before the array is passed to
            // setEffect.
            data = new EffectModeData[5];

            // Each slot receives its own new instance, so every element handed to setEffect is
            // initialised.
            for (int i = 0; i < 5; i++)
            {
                data[i] = new EffectModeData();
            }

            // The color goes into data[0] for every index. The Color cycle branch later overwrites
            // it with zeros.
            data[0].byteColorR = Convert.ToByte(iColorR);
            data[0].byteColorG = Convert.ToByte(iColorG);
            data[0].byteColorB = Convert.ToByte(iColorB);

            // The color is stored under the Lighting section rather than a per-effect section. For
            // Color cycle these three keys are immediately replaced with 0.
            IniHelper.getInstance().setProfile("Lighting", "ColorR", iColorR.ToString());
            IniHelper.getInstance().setProfile("Lighting", "ColorG", iColorG.ToString());
            IniHelper.getInstance().setProfile("Lighting", "ColorB", iColorB.ToString());

            // Static updates only the Static pickers and sets lightness 100; speed is not
            // assigned, so data[0] keeps its initial iSpeed.
            if (iEffectIndex == 1)//Static
            {
                ucColorR_Static.bDoNotTriggerTextChange = true;
                ucColorR_Static.setValue(iColorR);
                ucColorG_Static.setValue(iColorG);
                ucColorB_Static.setValue(iColorB);
                ucColorR_Static.bDoNotTriggerTextChange = false;

                data[0].byteLightness = 100;
                data[0].byteSelectedEffect = Convert.ToByte(0);
                Interface.getInstance().setEffect(0, data);
            }
            else if (iEffectIndex == 2)//Breathing
            {
                // Only the Breathing pickers change. The other effects' pickers keep their
                // previous colors.
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(iColorR);
                ucColorG_Breathing.setValue(iColorG);
                ucColorB_Breathing.setValue(iColorB);
                ucColorR_Breathing.bDoNotTriggerTextChange = false;

                // Breathing is sent as effect 1 with speed 4 and lightness 100, the same speed and
                // lightness the second preset uses.
                data[0].byteSelectedEffect = Convert.ToByte(1);
                data[0].iSpeed = 4;
                data[0].byteLightness = 100;
                Interface.getInstance().setEffect(1, data);
            }
            else if (iEffectIndex == 3)//Color cycle
            {
                // Color cycle ignores the incoming color. It zeros the data color and the ini keys
                // written above, so the stored and sent values agree. For example, input (10, 20,
                // 30) ends as (0, 0, 0) in both places.
                data[0].byteColorR = 0;
                data[0].byteColorG = 0;
                data[0].byteColorB = 0;
                IniHelper.getInstance().setProfile("Lighting", "ColorR", 0.ToString());
                IniHelper.getInstance().setProfile("Lighting", "ColorG", 0.ToString());
                IniHelper.getInstance().setProfile("Lighting", "ColorB", 0.ToString());

                // Effect 2 with speed 3 and lightness 100 matches the first preset's settings.
                // Single/double and random color are both forced to 0 here.
                data[0].byteSelectedEffect = Convert.ToByte(2);
                data[0].byteLightness = 100;
                data[0].iSpeed = 3;
                data[0].byteSingleDouble = 0;
                data[0].byteRandColor = 0;
                Interface.getInstance().setEffect(2, data);
            }

        }

        #endregion

    }
}
