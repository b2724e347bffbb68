/*
 * Resets the lighting page's controls for every effect to default values, and pushes a
 * single-colour effect to the device for sync. UI_ALLEffectDefault writes brightness, speed,
 * direction and colour defaults for each effect panel. For several panels the default colour
 * depends on the profile selected in MainPage's LvProfile list: index 1 gives magenta, 2 gives
 * blue, and anything else gives red. LoadDefault runs that full reset first and then lets a
 * per-profile method pick the active effect, so the profile step must come after the reset.
 * SetSyncEffect selects an effect in cbEffect, fills an EffectInfo with one colour, hands it to
 * the Protocol singleton, saves the profile and reads the stored effect back into m_effectInfo.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Threading;
namespace MousePad_DALLATEC
{
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Visits each effect panel in turn and sets full brightness, medium speed, the first
        /// direction and a colour. Static, Breathing, Comet, GlowingYoyo and StarryNight take their
        /// colour from the selected profile, while Wave and Cross use fixed colours. Everything
        /// sits in one try block, so an exception partway leaves the later panels holding whatever
        /// they had before.
        /// </summary>
        public void UI_ALLEffectDefault()
        {
            try
            {
                //Static
                RBtnBrightness_100_Static.IsChecked = true;
                // The other four brightness levels are cleared explicitly, so the reset holds even
                // if these buttons do not share a radio group.
                RBtnBrightness_75_Static.IsChecked = false;
                RBtnBrightness_50_Static.IsChecked = false;
                RBtnBrightness_25_Static.IsChecked = false;
                RBtnBrightness_0_Static.IsChecked = false;

                // The flag is raised only on the R control and stays raised across all three
                // setValue calls and the gradient refresh. It is lowered only after them.
                ucColorR_Static.bDoNotTriggerTextChange = true;
                // SelectedIndex 1 gives (255,0,255) and 2 gives (0,0,255). Index 0, -1 when
                // nothing is selected, or any other index falls to the else branch and gives
                // (255,0,0).
                if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                {
                    ucColorR_Static.setValue(255);
                    ucColorG_Static.setValue(0);
                    ucColorB_Static.setValue(255);
                }
                else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                {
                    ucColorR_Static.setValue(0);
                    ucColorG_Static.setValue(0);
                    ucColorB_Static.setValue(255);
                }
                else
                {
                    ucColorR_Static.setValue(255);
                    ucColorG_Static.setValue(0);
                    ucColorB_Static.setValue(0);
                }

                // The number passed matches the cbEffect indices used elsewhere in this file: 0
                // Static, 1 Breathing, 3 Wave, 6 GlowingYoyo. ColorCycle and WavePlane have no RGB
                // controls here and get no call.
                GradientSliderALL(0);
                ucColorR_Static.bDoNotTriggerTextChange = false;

                //Breathing
                RBtnBrightness_100_Breathing.IsChecked = true;
                RBtnBrightness_75_Breathing.IsChecked = false;
                RBtnBrightness_50_Breathing.IsChecked = false;
                RBtnBrightness_25_Breathing.IsChecked = false;
                RBtnBrightness_0_Breathing.IsChecked = false;
                RBtnSpeedSlow_Breathing.IsChecked = false;
                RBtnSpeedMedium_Breathing.IsChecked = true;
                RBtnSpeedFast_Breathing.IsChecked = false;
                RBtnSingle_Breathing.IsChecked = true;
                RBtnDouble_Breathing.IsChecked = false;
                RBtnRandom_Breathing.IsChecked = false;
                RBtnSingleColor_Breathing.IsChecked = true;
                // Both double-colour swatches get fixed red and magenta whatever the profile. Only
                // the single-colour swatch below follows the profile.
                RBtnDoubleColor01_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(0), Convert.ToByte(0)));
                RBtnDoubleColor02_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(0), Convert.ToByte(255)));

                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                // The swatch background and the three RGB controls receive the same triple, so the
                // button shows the colour the controls hold.
                if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                {
                    RBtnSingleColor_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(0), Convert.ToByte(255)));
                    ucColorR_Breathing.setValue(255);
                    ucColorG_Breathing.setValue(0);
                    ucColorB_Breathing.setValue(255);
                }
                else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                {
                    RBtnSingleColor_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(255)));
                    ucColorR_Breathing.setValue(0);
                    ucColorG_Breathing.setValue(0);
                    ucColorB_Breathing.setValue(255);
                }
                else
                {
                    RBtnSingleColor_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(0), Convert.ToByte(0)));
                    ucColorR_Breathing.setValue(255);
                    ucColorG_Breathing.setValue(0);
                    ucColorB_Breathing.setValue(0);
                }

                // Called while the Breathing suppression flag is still raised, the same pattern as
                // the Static panel above.
                GradientSliderALL(1);
                ucColorR_Breathing.bDoNotTriggerTextChange = false;

                //Color_Cycle
                RBtnBrightness_100_ColorCycle.IsChecked = true;
                RBtnBrightness_75_ColorCycle.IsChecked = false;
                RBtnBrightness_50_ColorCycle.IsChecked = false;
                RBtnBrightness_25_ColorCycle.IsChecked = false;
                RBtnBrightness_0_ColorCycle.IsChecked = false;
                RBtnSpeedSlow_ColorCycle.IsChecked = false;
                RBtnSpeedMedium_ColorCycle.IsChecked = true;
                RBtnSpeedFast_ColorCycle.IsChecked = false;

                //Wave
                RBtnCounterclockwise_Wave.IsChecked = true;
                RBtnClockwise_Wave.IsChecked = false;
                RBtnBrightness_100_Wave.IsChecked = true;
                RBtnBrightness_75_Wave.IsChecked = false;
                RBtnBrightness_50_Wave.IsChecked = false;
                RBtnBrightness_25_Wave.IsChecked = false;
                RBtnBrightness_0_Wave.IsChecked = false;
                RBtnSpeedSlow_Wave.IsChecked = false;
                RBtnSpeedMedium_Wave.IsChecked = true;
                RBtnSpeedFast_Wave.IsChecked = false;
                // Pattern index 5 is the same value LoadDefault_Profile2 selects again for the
                // Wave effect.
                cbColorPattern_Wave.SelectedIndex = 5;

                // Wave's colour (255,0,13) does not depend on the profile. The same triple is
                // passed to SetHSLParamsFromRGB in LoadDefault_Profile2, so the two must be
                // changed together.
                ucColorR_Wave.bDoNotTriggerTextChange = true;
                ucColorR_Wave.setValue(255);
                ucColorG_Wave.setValue(0);
                ucColorB_Wave.setValue(13);

                GradientSliderALL(3);
                // Called after GradientSliderALL(3), once the Wave RGB values are in place.
                FillDefaultRadioBtnColor();

                //Wave Plane
                RBtnUp_WavePlane.IsChecked = true;
                // WavePlane has no colour controls, so its defaults are direction, brightness and
                // speed only.
                RBtnDown_WavePlane.IsChecked = false;
                RBtnLeft_WavePlane.IsChecked = false;
                RBtnRight_WavePlane.IsChecked = false;
                RBtnBrightness_100_WavePlane.IsChecked = true;
                RBtnBrightness_75_WavePlane.IsChecked = false;
                RBtnBrightness_50_WavePlane.IsChecked = false;
                RBtnBrightness_25_WavePlane.IsChecked = false;
                RBtnBrightness_0_WavePlane.IsChecked = false;
                RBtnSpeedSlow_WavePlane.IsChecked = false;
                RBtnSpeedMedium_WavePlane.IsChecked = true;
                RBtnSpeedFast_WavePlane.IsChecked = false;

                //Comet
                RBtnCounterclockwise_Comet.IsChecked = true;
                // Comet has three directions, and only counterclockwise is left checked.
                RBtnClockwise_Comet.IsChecked = false;
                RBtnBidirectional_Comet.IsChecked = false;
                RBtnBrightness_100_Comet.IsChecked = true;
                RBtnBrightness_75_Comet.IsChecked = false;
                RBtnBrightness_50_Comet.IsChecked = false;
                RBtnBrightness_25_Comet.IsChecked = false;
                RBtnBrightness_0_Comet.IsChecked = false;
                RBtnSpeedSlow_Comet.IsChecked = false;
                RBtnSpeedMedium_Comet.IsChecked = true;
                RBtnSpeedFast_Comet.IsChecked = false;

                // Same profile-dependent colour choice as the Static panel: 1 gives magenta, 2
                // gives blue, anything else gives red.
                ucColorR_Comet.bDoNotTriggerTextChange = true;
                if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                {
                    ucColorR_Comet.setValue(255);
                    ucColorG_Comet.setValue(0);
                    ucColorB_Comet.setValue(255);
                }
                else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                {
                    ucColorR_Comet.setValue(0);
                    ucColorG_Comet.setValue(0);
                    ucColorB_Comet.setValue(255);
                }
                else
                {
                    ucColorR_Comet.setValue(255);
                    ucColorG_Comet.setValue(0);
                    ucColorB_Comet.setValue(0);
                }

                GradientSliderALL(5);
                ucColorR_Comet.bDoNotTriggerTextChange = false;

                //GlowingYoyo
                RBtnCounterclockwise_GlowingYoyo.IsChecked = true;
                RBtnClockwise_GlowingYoyo.IsChecked = false;
                RBtnBrightness_100_GlowingYoyo.IsChecked = true;
                RBtnBrightness_75_GlowingYoyo.IsChecked = false;
                RBtnBrightness_50_GlowingYoyo.IsChecked = false;
                RBtnBrightness_25_GlowingYoyo.IsChecked = false;
                RBtnBrightness_0_GlowingYoyo.IsChecked = false;
                RBtnSpeedSlow_GlowingYoyo.IsChecked = false;
                RBtnSpeedMedium_GlowingYoyo.IsChecked = true;
                RBtnSpeedFast_GlowingYoyo.IsChecked = false;

                ucColorR_GlowingYoyo.bDoNotTriggerTextChange = true;
                // Same profile colour rule again; GradientSliderALL(6) below uses the GlowingYoyo
                // index, which LoadDefault_Profile1 selects.
                if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                {
                    ucColorR_GlowingYoyo.setValue(255);
                    ucColorG_GlowingYoyo.setValue(0);
                    ucColorB_GlowingYoyo.setValue(255);
                }
                else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                {
                    ucColorR_GlowingYoyo.setValue(0);
                    ucColorG_GlowingYoyo.setValue(0);
                    ucColorB_GlowingYoyo.setValue(255);
                }
                else
                {
                    ucColorR_GlowingYoyo.setValue(255);
                    ucColorG_GlowingYoyo.setValue(0);
                    ucColorB_GlowingYoyo.setValue(0);
                }

                GradientSliderALL(6);
                ucColorR_GlowingYoyo.bDoNotTriggerTextChange = false;

                // Cross
                RBtnBrightness_100_Cross.IsChecked = true;
                RBtnBrightness_75_Cross.IsChecked = false;
                RBtnBrightness_50_Cross.IsChecked = false;
                RBtnBrightness_25_Cross.IsChecked = false;
                RBtnBrightness_0_Cross.IsChecked = false;
                RBtnSpeedSlow_Cross.IsChecked = false;
                RBtnSpeedMedium_Cross.IsChecked = true;
                RBtnSpeedFast_Cross.IsChecked = false;
                // Colour slot 1 is checked and the RGB controls below are loaded with its red, so
                // the selected slot and the controls agree. Slot 2 keeps magenta.
                RbtnColor01_Cross.IsChecked = true;
                RbtnColor01_Cross.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(0), Convert.ToByte(0)));
                RbtnColor02_Cross.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(0), Convert.ToByte(255)));

                ucColorR_Cross.bDoNotTriggerTextChange = true;
                ucColorR_Cross.setValue(255);
                ucColorG_Cross.setValue(0);
                ucColorB_Cross.setValue(0);

                GradientSliderALL(7);
                ucColorR_Cross.bDoNotTriggerTextChange = false;

                //StarryNight
                RBtnBrightness_100_StarryNight.IsChecked = true;
                RBtnBrightness_75_StarryNight.IsChecked = false;
                RBtnBrightness_50_StarryNight.IsChecked = false;
                RBtnBrightness_25_StarryNight.IsChecked = false;
                RBtnBrightness_0_StarryNight.IsChecked = false;
                RBtnSpeedSlow_StarryNight.IsChecked = false;
                RBtnSpeedMedium_StarryNight.IsChecked = true;
                RBtnSpeedFast_StarryNight.IsChecked = false;
                // The sky starts off with single-colour stars. The sky swatch is still coloured
                // below, matching the star swatch, even though the sky is off.
                Rbtn_Sky_Off_StarryNight.IsChecked = true;
                Rbtn_Sky_Single_StarryNight.IsChecked = false;
                Rbtn_Stars_Single_StarryNight.IsChecked = true;
                Rbtn_Stars_Random_StarryNight.IsChecked = false;
                RbtnSingleColor_Stars_StarsStarryNight.IsChecked = true;

                ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                // The sky swatch, the star swatch and the RGB controls all get the same profile
                // colour, for example (0,0,255) for index 2.
                if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                {
                    RbtnSingleColor_Sky_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(0), Convert.ToByte(255)));
                    RbtnSingleColor_Stars_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(0), Convert.ToByte(255)));
                    ucColorR_StarryNight.setValue(255);
                    ucColorG_StarryNight.setValue(0);
                    ucColorB_StarryNight.setValue(255);
                }
                else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                {
                    RbtnSingleColor_Sky_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(255)));
                    RbtnSingleColor_Stars_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(255)));
                    ucColorR_StarryNight.setValue(0);
                    ucColorG_StarryNight.setValue(0);
                    ucColorB_StarryNight.setValue(255);
                }
                else
                {
                    RbtnSingleColor_Sky_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(0), Convert.ToByte(0)));
                    RbtnSingleColor_Stars_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(255), Convert.ToByte(0), Convert.ToByte(0)));
                    ucColorR_StarryNight.setValue(255);
                    ucColorG_StarryNight.setValue(0);
                    ucColorB_StarryNight.setValue(0);
                }

                GradientSliderALL(8);
                ucColorR_StarryNight.bDoNotTriggerTextChange = false;
                // Runs last, after every panel's RGB values are final. Moving it earlier would
                // base the HSL parameters on colours that are still about to change.
                SetHSLParamsFromRGBAll();
            }
            catch (Exception e)
            {
                // Only the message is logged, and the caller gets no sign that the reset stopped
                // early.
                OutputDebugString("[ELVAVEL BALTEUS][Lighting][LoadUIDefault] Exception: " + e.Message.ToString());
            }
        }
        /// <summary>
        /// The full reset runs first, then a profile method selects the active effect and sets its
        /// options again. UI_ALLEffectDefault catches its own errors, so a failure there does not
        /// stop the profile step.
        /// </summary>
        private void LoadDefault()
        {
            try
            {
                UI_ALLEffectDefault();

                // Indexes 0, 1 and 2 map to profiles 1, 2 and 3. Any other index, such as -1, gets
                // only the reset, and no effect is selected here.
                if (MainPage.getInstance().LvProfile.SelectedIndex == 0)
                {
                    LoadDefault_Profile1();
                }
                else if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                {
                    LoadDefault_Profile2();
                }
                else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                {
                    LoadDefault_Profile3();
                }

                // Save is enabled only if execution reaches this line. An exception inside this
                // method's own try block skips it.
                BtnSave.IsEnabled = true;
            }
            catch (Exception e)
            {
                OutputDebugString("[ELVAVEL BALTEUS][Lighting][LoadDefault] Exception: " + e.Message.ToString());
            }

        }

        /// <summary>
        /// Selects cbEffect index 6 and checks again the GlowingYoyo options that
        /// UI_ALLEffectDefault already set, so profile 1 starts on that effect with those values.
        /// </summary>
        private void LoadDefault_Profile1()
        {
            try
            {
                cbEffect.SelectedIndex = 6;
                //yoyo
                RBtnCounterclockwise_GlowingYoyo.IsChecked = true;
                RBtnBrightness_100_GlowingYoyo.IsChecked = true;
                RBtnSpeedMedium_GlowingYoyo.IsChecked = true;
            }
            catch (Exception e)
            {
                OutputDebugString("[ELVAVEL BALTEUS][Lighting][LoadDefault_Profile1] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Selects Wave (index 3) with pattern 5, counterclockwise direction, full brightness and
        /// medium speed.
        /// </summary>
        private void LoadDefault_Profile2()
        {
            try
            {
                cbEffect.SelectedIndex = 3;
                //Wave
                cbColorPattern_Wave.SelectedIndex = 5;
                RBtnCounterclockwise_Wave.IsChecked = true;
                RBtnBrightness_100_Wave.IsChecked = true;
                RBtnSpeedMedium_Wave.IsChecked = true;
                // Feeds the fixed Wave colour into the HSL parameters. It must match the values
                // set by UI_ALLEffectDefault for ucColorR/G/B_Wave.
                SetHSLParamsFromRGB(255, 0, 13);
            }
            catch (Exception e)
            {
                OutputDebugString("[ELVAVEL BALTEUS][Lighting][LoadDefault_Profile2] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Selects ColorCycle (index 2) at full brightness and medium speed. There is no colour
        /// step because that panel has no RGB controls here.
        /// </summary>
        private void LoadDefault_Profile3()
        {
            try
            {
                cbEffect.SelectedIndex = 2;
                //color_cycle
                RBtnBrightness_100_ColorCycle.IsChecked = true;
                RBtnSpeedMedium_ColorCycle.IsChecked = true;
            }
            catch (Exception e)
            {
                OutputDebugString("[ELVAVEL BALTEUS][Lighting][LoadDefault_Profile3] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Reads no state and returns false on every call.
        /// </summary>
        private bool CheckSync()
        {
            return false;
        }

        /// <summary>
        /// Works in three steps, in order: select the effect in the UI, build an EffectInfo
        /// carrying one colour, then send, save and read back. Only effect indexes 0, 1 and 2
        /// change the UI. Other values skip that part but still go on to build and send the struct.
        /// </summary>
        public void SetSyncEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
            try
            {
                if (iEffectIndex == 0)
                {
                    cbEffect.SelectedIndex = 0;
                    RBtnBrightness_100_Static.IsChecked = true;
                }
                else if (iEffectIndex == 1)
                {
                    cbEffect.SelectedIndex = 1;
                    RBtnBrightness_100_Breathing.IsChecked = true;
                }
                else if (iEffectIndex == 2)
                {
                    cbEffect.SelectedIndex = 2;
                    RBtnBrightness_100_ColorCycle.IsChecked = true;
                }

                EffectInfo eff = new EffectInfo();
                eff.iBrightness = 4;// 100%
                // Speed is read from the SPEED table at row iEffectIndex and column SYNC_SPEED. An
                // index outside the table's rows throws and is caught below, after the UI
                // selection has already changed but before anything reaches Protocol.
                eff.iSpeed = Define.SPEED[iEffectIndex, Define.SYNC_SPEED];
                eff.iLightPattern = 255;
                eff.iEffectIndex = iEffectIndex;

                // Of the seven colour rows, slot 0 carries the requested colour and slots 1 to 6
                // are zeroed. Convert.ToByte throws OverflowException for any value outside 0 to
                // 255, for example iColorR = 256, which ends the call before SetEffctStruct.
                for (int i = 0; i < 7; i++)
                {
                    if (i == 0)
                    {
                        eff.byteSeparateColor[i, 0] = Convert.ToByte(iColorR);
                        eff.byteSeparateColor[i, 1] = Convert.ToByte(iColorG);
                        eff.byteSeparateColor[i, 2] = Convert.ToByte(iColorB);
                    }
                    else
                    {
                        eff.byteSeparateColor[i, 0] = Convert.ToByte(0x0);
                        eff.byteSeparateColor[i, 1] = Convert.ToByte(0x0);
                        eff.byteSeparateColor[i, 2] = Convert.ToByte(0x0);
                    }
                }
                // The struct is handed to Protocol before SaveProfile, so the save runs after the
                // new effect has been set.
                Protocol.getInstance().SetEffctStruct(eff);
                Protocol.getInstance().SaveProfile();
                // m_effectInfo is refreshed from Protocol rather than from eff, so the page keeps
                // whatever Protocol returns after the save.
                m_effectInfo = Protocol.getInstance().GetEffectInfo();
            }
            catch (Exception e)
            {
                // On failure, any cbEffect selection made at the start stays in place, while
                // m_effectInfo keeps its previous value.
                OutputDebugString("[ELVAVEL BALTEUS][Lighting][SetSyncEffect] Exception: " + e.Message.ToString());
            }
        }
    }
}
