/*
 * Turns the chosen lighting effect and its on-screen options into EffectModeData records. It
 * writes each setting into the ini profile through IniHelper, then passes the record array to
 * Interface.setEffect with an effect number. The effect combo box is read two ways: saving matches
 * the localized effect name inside the item text, while showing option canvases uses the selected
 * index. The button handler resets the profile, saves, or opens the custom effect editor. Two
 * helpers keep the RGB fields, HSL fields, sliders and hue display of the visible effect in step.
 * The selection handler also rebuilds the wave color-pattern editor.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using System.Threading;

namespace PRIVALIO
{
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Builds the records for the current effect, stores its settings, and sends them to the
        /// device interface. It returns nothing. A Convert.ToByte on a value outside 0..255 throws
        /// OverflowException, and that exception is not caught here. When called from OnClick, the
        /// exception lands in OnClick's catch and is only logged.
        /// </summary>
        public void SaveEffect()
        {
            // The combo index is written before any branch runs. If no branch below matches the
            // item text, this index is the only thing saved and nothing is sent.
            IniHelper.getInstance().setProfile("Lighting", "Effect", cbEffect.SelectedIndex.ToString());
            EffectModeData[] EffectData = null;
            // Five records are always allocated and all five go to setEffect. Only record 0 is
            // filled in by the code in this method; the others keep whatever a new EffectModeData
            // holds.
            EffectData = new EffectModeData[5];
            for (int i = 0; i < 5; i++)
                EffectData[i] = new EffectModeData();
            
            // The branches are tested in order, and the first whose localized name is contained in
            // the item text wins. Static is therefore checked before Breathing, Color Cycle, Wave
            // and Off.
            if (cbEffect.SelectedItem.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Static")))
            {
                #region Static
                //Static
                if (RBtnStaticBrightness_0.IsChecked == true)
                    EffectData[0].byteLightness = 0;
                // These are separate ifs, so the last checked brightness button sets the value. If
                // none is checked, byteLightness keeps the value of a fresh record.
                if (RBtnStaticBrightness_25.IsChecked == true)
                    EffectData[0].byteLightness = 25;
                if (RBtnStaticBrightness_50.IsChecked == true)
                    EffectData[0].byteLightness = 50;
                if (RBtnStaticBrightness_75.IsChecked == true)
                    EffectData[0].byteLightness = 75;
                if (RBtnStaticBrightness_100.IsChecked == true)
                    EffectData[0].byteLightness = 100;

                // Static has no speed or direction of its own, so both are sent as 255.
                EffectData[0].byteSpeed = 255;
                EffectData[0].byteDirection = 255;
                // The color comes from the Static R/G/B fields, not from m_setting. For example,
                // field values 255, 128 and 0 become bytes 255, 128 and 0.
                EffectData[0].byteColorR = Convert.ToByte(ucColorR_Static.getValue());
                EffectData[0].byteColorG = Convert.ToByte(ucColorG_Static.getValue());
                EffectData[0].byteColorB = Convert.ToByte(ucColorB_Static.getValue());

                // The Speed, Lightness and Direction keys in the Lighting section are shared by
                // all effects. Saving one effect overwrites the values saved for another.
                IniHelper.getInstance().setProfile("Lighting", "Speed", EffectData[0].byteSpeed.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Lightness", EffectData[0].byteLightness.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Direction", EffectData[0].byteDirection.ToString());
                // The raw field values are written here rather than the converted bytes. The
                // numbers match only when both are in 0..255, because the conversion above would
                // have thrown otherwise.
                IniHelper.getInstance().setProfile("Static", "ColorR", ucColorR_Static.getValue().ToString());
                IniHelper.getInstance().setProfile("Static", "ColorG", ucColorG_Static.getValue().ToString());
                IniHelper.getInstance().setProfile("Static", "ColorB", ucColorB_Static.getValue().ToString());

                // For Static, the same effect number 0 is stored in the record and passed as the
                // first argument.
                EffectData[0].byteSelectedEffect = Convert.ToByte(0);
                Interface.getInstance().setEffect(0, EffectData);
                #endregion
            }
            else if (cbEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Breathing")))
            {
                #region Breathing
                //Breathing
                if (RbtnSpeedShort_DURATION_Breathing.IsChecked == true)
                    EffectData[0].iSpeed = 15;
                // Breathing speed goes into iSpeed, not byteSpeed: short is 15, medium 30 and long
                // 45. If no speed button is checked, iSpeed keeps the record's initial value.
                if (RbtnSpeedMedium_DURATION_Breathing.IsChecked == true)
                    EffectData[0].iSpeed = 30;
                if (RbtnSpeedLong_DURATION_Breathing.IsChecked == true)
                    EffectData[0].iSpeed = 45;

                //ScrollLightness
                if (RBtnBreathingBrightness_0.IsChecked == true)
                    EffectData[0].byteLightness = 0;
                // Breathing has its own set of brightness buttons with the same 0/25/50/75/100
                // steps as Static.
                if (RBtnBreathingBrightness_25.IsChecked == true)
                    EffectData[0].byteLightness = 25;
                if (RBtnBreathingBrightness_50.IsChecked == true)
                    EffectData[0].byteLightness = 50;
                if (RBtnBreathingBrightness_75.IsChecked == true)
                    EffectData[0].byteLightness = 75;
                if (RBtnBreathingBrightness_100.IsChecked == true)
                    EffectData[0].byteLightness = 100;

                // Breathing has no direction, so it is sent as 255.
                EffectData[0].byteDirection = 255;

                //Color Mode Select
                if (RbtnSingle_Breathing.IsChecked == true)
                {
                    // Single mode takes its color from m_setting.BreathingColor_Single, not from
                    // the on-screen fields. The background color is zeroed and byteSingleDouble is
                    // 0.
                    EffectData[0].byteRandColor = 0;
                    EffectData[0].byteSingleDouble = 0;
                    EffectData[0].byteColorR = Convert.ToByte(m_setting.BreathingColor_Single[0]);
                    EffectData[0].byteColorG = Convert.ToByte(m_setting.BreathingColor_Single[1]);
                    EffectData[0].byteColorB = Convert.ToByte(m_setting.BreathingColor_Single[2]);
                    EffectData[0].byteBackgroundR = Convert.ToByte(0);
                    EffectData[0].byteBackgroundG = Convert.ToByte(0);
                    EffectData[0].byteBackgroundB = Convert.ToByte(0);

                    // Single mode writes its color under colorR/colorG/colorB. Double mode uses
                    // separate Color_Double01/02 keys, so the values saved for one mode are left
                    // alone by the other.
                    IniHelper.getInstance().setProfile("Breathing", "colorR", EffectData[0].byteColorR.ToString());
                    IniHelper.getInstance().setProfile("Breathing", "colorG", EffectData[0].byteColorG.ToString());
                    IniHelper.getInstance().setProfile("Breathing", "colorB", EffectData[0].byteColorB.ToString());
                    IniHelper.getInstance().setProfile("Breathing", "Single", "0");
                    
                }
                // Double mode sends the first color as the main color and the second color in the
                // background fields, with byteSingleDouble set to 1. If neither Single nor Double
                // is checked, no colors are set and no Single key is written.
                if (RbtnDouble_Breathing.IsChecked == true)
                {
                    EffectData[0].byteRandColor = 0;
                    EffectData[0].byteSingleDouble = 1;
                    EffectData[0].byteColorR = Convert.ToByte(m_setting.BreathingColor_Double01[0]);
                    EffectData[0].byteColorG = Convert.ToByte(m_setting.BreathingColor_Double01[1]);
                    EffectData[0].byteColorB = Convert.ToByte(m_setting.BreathingColor_Double01[2]);
                    EffectData[0].byteBackgroundR = Convert.ToByte(m_setting.BreathingColor_Double02[0]);
                    EffectData[0].byteBackgroundG = Convert.ToByte(m_setting.BreathingColor_Double02[1]);
                    EffectData[0].byteBackgroundB = Convert.ToByte(m_setting.BreathingColor_Double02[2]);

                    IniHelper.getInstance().setProfile("Breathing", "Color_Double01_R", EffectData[0].byteColorR.ToString());
                    IniHelper.getInstance().setProfile("Breathing", "Color_Double01_G", EffectData[0].byteColorG.ToString());
                    IniHelper.getInstance().setProfile("Breathing", "Color_Double01_B", EffectData[0].byteColorB.ToString());
                    IniHelper.getInstance().setProfile("Breathing", "Color_Double02_R", EffectData[0].byteBackgroundR.ToString());
                    IniHelper.getInstance().setProfile("Breathing", "Color_Double02_G", EffectData[0].byteBackgroundG.ToString());
                    IniHelper.getInstance().setProfile("Breathing", "Color_Double02_B", EffectData[0].byteBackgroundB.ToString());
                    IniHelper.getInstance().setProfile("Breathing", "Single", "1");
                }

                // Breathing stores iSpeed, so a short duration is saved as "15".
                IniHelper.getInstance().setProfile("Lighting", "Speed", EffectData[0].iSpeed.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Lightness", EffectData[0].byteLightness.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Direction", EffectData[0].byteDirection.ToString());

                // Breathing is effect number 1, both in the record and in the setEffect call.
                EffectData[0].byteSelectedEffect = Convert.ToByte(1);
                Interface.getInstance().setEffect(1, EffectData);
                #endregion
            }
            else if (cbEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Color Cycle")))
            {
                #region Color Cycle
                // For Color Cycle, a higher number goes with a slower button: slow is 45, medium
                // 32 and fast 15.
                if (RbtnSpeedSlow_ColorCycle.IsChecked == true)
                    EffectData[0].iSpeed = 45;
                if (RbtnSpeedMedium_ColorCycle.IsChecked == true)
                    EffectData[0].iSpeed = 32;
                if (RbtnSpeedFast_ColorCycle.IsChecked == true)
                    EffectData[0].iSpeed = 15;
                
                // Color Cycle brightness uses the same five steps as the other effects.
                if (RBtnColorCycleBrightness_0.IsChecked == true)
                    EffectData[0].byteLightness = 0;
                if (RBtnColorCycleBrightness_25.IsChecked == true)
                    EffectData[0].byteLightness = 25;
                if (RBtnColorCycleBrightness_50.IsChecked == true)
                    EffectData[0].byteLightness = 50;
                if (RBtnColorCycleBrightness_75.IsChecked == true)
                    EffectData[0].byteLightness = 75;
                if (RBtnColorCycleBrightness_100.IsChecked == true)
                    EffectData[0].byteLightness = 100;

                // Color Cycle sends no colors: the main and background RGB are all zeroed and mode
                // 0 is used.
                EffectData[0].byteSingleDouble = 0;
                EffectData[0].byteDirection = 255;
                EffectData[0].byteColorR = 0;
                EffectData[0].byteColorG = 0;
                EffectData[0].byteColorB = 0;
                EffectData[0].byteBackgroundR = 0;
                EffectData[0].byteBackgroundG = 0;
                EffectData[0].byteBackgroundB = 0;

                IniHelper.getInstance().setProfile("Lighting", "Speed", EffectData[0].iSpeed.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Lightness", EffectData[0].byteLightness.ToString());
                // The record carries direction 255, but the profile stores Direction as the
                // literal "0" for this effect.
                IniHelper.getInstance().setProfile("Lighting", "Direction", "0");

                // Color Cycle is effect number 2.
                EffectData[0].byteSelectedEffect = Convert.ToByte(2);
                Interface.getInstance().setEffect(2, EffectData);
                #endregion
            }
            else if (cbEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Wave")))
            {
                #region Wave
                //Speed
                if (RbtnSpeedSlow_Wave.IsChecked == true)
                    EffectData[0].iSpeed = 80;
                // Wave speeds are 80 for slow, 50 for medium and 30 for fast, so a larger value
                // again goes with a slower setting.
                if (RbtnSpeedMedium_Wave.IsChecked == true)
                    EffectData[0].iSpeed = 50;
                if (RbtnSpeedFast_Wave.IsChecked == true)
                    EffectData[0].iSpeed = 30;

                //ScrollLightness
                if (RBtnWaveBrightness_0.IsChecked == true)
                    EffectData[0].byteLightness = 0;
                // Wave brightness uses the same 0/25/50/75/100 steps.
                if (RBtnWaveBrightness_25.IsChecked == true)
                    EffectData[0].byteLightness = 25;
                if (RBtnWaveBrightness_50.IsChecked == true)
                    EffectData[0].byteLightness = 50;
                if (RBtnWaveBrightness_75.IsChecked == true)
                    EffectData[0].byteLightness = 75;
                if (RBtnWaveBrightness_100.IsChecked == true)
                    EffectData[0].byteLightness = 100;

                // Wave direction codes are 4 for left, 0 for right and 8 for split. If none is
                // checked, the record's initial direction is kept.
                if (RbtnDiractionLeft_Wave.IsChecked == true)
                    EffectData[0].byteDirection = 4;
                if (RbtnDiractionRight_Wave.IsChecked == true)
                    EffectData[0].byteDirection = 0;
                if (RbtnDiractionSplit_Wave.IsChecked == true)
                    EffectData[0].byteDirection = 8;

                // Wave is sent as effect number 4, even though it sits at combo index 3.
                EffectData[0].byteSelectedEffect = Convert.ToByte(4);

                // waveColorPatternData runs before the pattern canvas child count and the
                // m_setting separate arrays are read below, and this order is kept.
                waveColorPatternData();

                // The segment count is the number of children on PatternWaveCanvas. A count above
                // 255 would overflow Convert.ToByte.
                EffectData[0].byteSeparateCount = Convert.ToByte(PatternWaveCanvas.Children.Count);

                EffectData[0].byteSingleDouble = 0;

                // All five segment locations are copied, whatever the segment count is. For
                // example, with 3 segments, locations 4 and 5 are still sent.
                EffectData[0].byteSeparateLocation[0] = Convert.ToByte(m_setting.SeparateLocation[0]);
                EffectData[0].byteSeparateLocation[1] = Convert.ToByte(m_setting.SeparateLocation[1]);
                EffectData[0].byteSeparateLocation[2] = Convert.ToByte(m_setting.SeparateLocation[2]);
                EffectData[0].byteSeparateLocation[3] = Convert.ToByte(m_setting.SeparateLocation[3]);
                EffectData[0].byteSeparateLocation[4] = Convert.ToByte(m_setting.SeparateLocation[4]);

                // SeparateColor is a 5x3 table: row n is segment n, and columns 0, 1 and 2 are R,
                // G and B.
                EffectData[0].byteSeparateColor[0, 0] = Convert.ToByte(m_setting.SeparateColor[0, 0]);
                EffectData[0].byteSeparateColor[0, 1] = Convert.ToByte(m_setting.SeparateColor[0, 1]);
                EffectData[0].byteSeparateColor[0, 2] = Convert.ToByte(m_setting.SeparateColor[0, 2]);

                EffectData[0].byteSeparateColor[1, 0] = Convert.ToByte(m_setting.SeparateColor[1, 0]);
                EffectData[0].byteSeparateColor[1, 1] = Convert.ToByte(m_setting.SeparateColor[1, 1]);
                EffectData[0].byteSeparateColor[1, 2] = Convert.ToByte(m_setting.SeparateColor[1, 2]);

                EffectData[0].byteSeparateColor[2, 0] = Convert.ToByte(m_setting.SeparateColor[2, 0]);
                EffectData[0].byteSeparateColor[2, 1] = Convert.ToByte(m_setting.SeparateColor[2, 1]);
                EffectData[0].byteSeparateColor[2, 2] = Convert.ToByte(m_setting.SeparateColor[2, 2]);

                EffectData[0].byteSeparateColor[3, 0] = Convert.ToByte(m_setting.SeparateColor[3, 0]);
                EffectData[0].byteSeparateColor[3, 1] = Convert.ToByte(m_setting.SeparateColor[3, 1]);
                EffectData[0].byteSeparateColor[3, 2] = Convert.ToByte(m_setting.SeparateColor[3, 2]);

                EffectData[0].byteSeparateColor[4, 0] = Convert.ToByte(m_setting.SeparateColor[4, 0]);
                EffectData[0].byteSeparateColor[4, 1] = Convert.ToByte(m_setting.SeparateColor[4, 1]);
                EffectData[0].byteSeparateColor[4, 2] = Convert.ToByte(m_setting.SeparateColor[4, 2]);

                // Wave carries its colors only in the segment table, so the background is zeroed.
                EffectData[0].byteBackgroundR = 0;
                EffectData[0].byteBackgroundG = 0;
                EffectData[0].byteBackgroundB = 0;

                IniHelper.getInstance().setProfile("Lighting", "Speed", EffectData[0].iSpeed.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Lightness", EffectData[0].byteLightness.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Direction", EffectData[0].byteDirection.ToString());

                // The selected pattern index is saved next to the count so that the pattern can be
                // chosen again when reloading.
                IniHelper.getInstance().setProfile("SeparateLocation", "PatternIndex", iSelectedCombobox.ToString());
                IniHelper.getInstance().setProfile("SeparateLocation", "SeparateCount", EffectData[0].byteSeparateCount.ToString());
                // The location keys are numbered from 1: array slot 0 is saved as
                // SeparateLocation1.
                IniHelper.getInstance().setProfile("SeparateLocation", "SeparateLocation1", m_setting.SeparateLocation[0].ToString());
                IniHelper.getInstance().setProfile("SeparateLocation", "SeparateLocation2", m_setting.SeparateLocation[1].ToString());
                IniHelper.getInstance().setProfile("SeparateLocation", "SeparateLocation3", m_setting.SeparateLocation[2].ToString());
                IniHelper.getInstance().setProfile("SeparateLocation", "SeparateLocation4", m_setting.SeparateLocation[3].ToString());
                IniHelper.getInstance().setProfile("SeparateLocation", "SeparateLocation5", m_setting.SeparateLocation[4].ToString());

                // The color keys are also numbered from 1: table row 0 is saved as Color01_R/G/B,
                // and so on up to row 4 as Color05.
                IniHelper.getInstance().setProfile("Wave", "Color01_R", m_setting.SeparateColor[0,0].ToString());
                IniHelper.getInstance().setProfile("Wave", "Color01_G", m_setting.SeparateColor[0,1].ToString());
                IniHelper.getInstance().setProfile("Wave", "Color01_B", m_setting.SeparateColor[0,2].ToString());

                IniHelper.getInstance().setProfile("Wave", "Color02_R", m_setting.SeparateColor[1, 0].ToString());
                IniHelper.getInstance().setProfile("Wave", "Color02_G", m_setting.SeparateColor[1, 1].ToString());
                IniHelper.getInstance().setProfile("Wave", "Color02_B", m_setting.SeparateColor[1, 2].ToString());

                IniHelper.getInstance().setProfile("Wave", "Color03_R", m_setting.SeparateColor[2, 0].ToString());
                IniHelper.getInstance().setProfile("Wave", "Color03_G", m_setting.SeparateColor[2, 1].ToString());
                IniHelper.getInstance().setProfile("Wave", "Color03_B", m_setting.SeparateColor[2, 2].ToString());

                IniHelper.getInstance().setProfile("Wave", "Color04_R", m_setting.SeparateColor[3, 0].ToString());
                IniHelper.getInstance().setProfile("Wave", "Color04_G", m_setting.SeparateColor[3, 1].ToString());
                IniHelper.getInstance().setProfile("Wave", "Color04_B", m_setting.SeparateColor[3, 2].ToString());

                IniHelper.getInstance().setProfile("Wave", "Color05_R", m_setting.SeparateColor[4, 0].ToString());
                IniHelper.getInstance().setProfile("Wave", "Color05_G", m_setting.SeparateColor[4, 1].ToString());
                IniHelper.getInstance().setProfile("Wave", "Color05_B", m_setting.SeparateColor[4, 2].ToString());

                // The Wave records are sent with effect number 4, matching byteSelectedEffect
                // above.
                Interface.getInstance().setEffect(4, EffectData);
                #endregion
            }
            else if (cbEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Off")))
            {
                #region Off
                // Off marks the record with 254 but calls setEffect with 255. No other field is
                // set and no Lighting keys are written.
                EffectData[0].byteSelectedEffect = 254;
                Interface.getInstance().setEffect(255, EffectData);
                #endregion
            }
        }

        /// <summary>
        /// Handles three buttons, told apart by sender. Any exception in the chosen path, including
        /// a bad number in the ini file or a failed byte conversion inside SaveEffect, is caught
        /// and only logged.
        /// </summary>
        private void OnClick(object sender, System.EventArgs e)
        {
            try
            {
                if (sender == BtnDefault)
                {
                    // The profile index passed to IniHelper is ProtocolDefine.iProfile plus one.
                    // For example, iProfile 0 selects index 1 and the name "Profile 1".
                    IniHelper.getInstance().setCEProfileIndex(ProtocolDefine.iProfile + 1);
                    IniHelper.getInstance().setCEProfile("Profile", "Name", "Profile " + (ProtocolDefine.iProfile + 1));
                    IniHelper.getInstance().setCEProfile("Profile", "Customize Effect", "0");
                    IniHelper.getInstance().setCEProfile("Profile", "Group Listview Count", "0");
                    // Default is set to "1" only here. The custom effect paths below act only when
                    // Default reads 0.
                    IniHelper.getInstance().setCEProfile("Profile", "Default", "1");

                    // Every gaming preset checkbox flag is cleared in the profile.
                    IniHelper.getInstance().setCEProfile("GamingPresets", "ckAll", "0");
                    IniHelper.getInstance().setCEProfile("GamingPresets", "ckWASD", "0");
                    IniHelper.getInstance().setCEProfile("GamingPresets", "ckQWER", "0");
                    IniHelper.getInstance().setCEProfile("GamingPresets", "ckNumbers", "0");
                    IniHelper.getInstance().setCEProfile("GamingPresets", "ckFnKeys", "0");
                    IniHelper.getInstance().setCEProfile("GamingPresets", "ckArrowKeys", "0");

                    // The wave pattern selection is cleared before LoadDefault runs.
                    cbColorPattern_Wave.SelectedIndex = -1;
                    LoadDefault();
                    // Save stays disabled until a later effect or pattern selection change enables
                    // it again.
                    BtnSave.IsEnabled = false;
                }
                else if (sender == BtnSave)
                {
                    // Save writes the same index, name and Customize Effect keys as Default, but
                    // it does not touch the Default key. It then calls SaveEffect to store and
                    // send the effect.
                    IniHelper.getInstance().setCEProfileIndex(ProtocolDefine.iProfile+1);
                    IniHelper.getInstance().setCEProfile("Profile", "Name", "Profile " + (ProtocolDefine.iProfile + 1));
                    IniHelper.getInstance().setCEProfile("Profile", "Customize Effect", "0");
                    OutputDebugString("[PRIVALIO][Lighting][OnClickSave] ");
                    SaveEffect();
                    BtnSave.IsEnabled = false;
                }
                else if (sender == btnCustomEffectSetting)
                {
                    // The flag is parsed with Convert.ToInt32. A missing (null) string gives 0,
                    // and non-numeric text throws, which the catch logs.
                    int ceEnable = Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Customize Effect"));
                    if (ceEnable == 1)
                    {
                        // When the custom effect is enabled, the editor opens only if Default is
                        // 0, after loading its profile first. With custom enabled and Default
                        // nonzero, the click does nothing.
                        if (Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Default")) == 0)
                        {
                            Customize_Effect.getInstance().LoadProfile();
                            MainPage.getInstance().StartCustomEffect();
                        }
                    }
                    else MainPage.getInstance().StartCustomEffect();
                }
            }
            catch (Exception exp)
            {
                // Exceptions are written to the debug output and not rethrown, so a failed click
                // leaves the UI as it was at the point of failure.
                OutputDebugString("[PRIVALIO][Lighting][OnClick] Exception: " + exp.Message.ToString());
            }

        }
        /// <summary>
        /// Queues a thread-pool item that immediately marshals back to the UI thread through
        /// Dispatcher.BeginInvoke. All three steps therefore run on the UI thread, later than the
        /// caller. The loading animation is hidden only after the profile load and the custom
        /// effect start.
        /// </summary>
        private void TaskEvent()
        {
            ThreadPool.QueueUserWorkItem((o) =>
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    Customize_Effect.getInstance().LoadProfile();
                    MainPage.getInstance().StartCustomEffect();
                    loadingAnimation.Visibility = Visibility.Hidden;
                })
                );
            });
        }
        private void OnCheck_CheckBox(System.Object sender, System.Windows.RoutedEventArgs e)
        {
        }
        /// <summary>
        /// Converts an RGB color to HSL using the color picker of the effect shown for
        /// cbEffect.SelectedIndex. It then writes H, S and L into that effect's fields, sliders,
        /// hue text and color wheel. Index 2 (Color Cycle) and any index without a case do nothing.
        /// </summary>
        private void SetHSLParamsFromRGB(int nR, int nG, int nB)
        {
            try
            {
                double dH = 0, dS = 0, dL = 0;
                switch (cbEffect.SelectedIndex)
                { 
                    case 0:
                        // Only the red field's bDoNotTriggerTextChange flag is raised while the
                        // other fields and sliders are updated, and it is lowered again at the end
                        // of the case.
                        ucColorR_Static.bDoNotTriggerTextChange = true;
                        ucColorPicker_Static.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);

                        ucColorH_Static.setValue(dH);
                        ucColorS_Static.setValue(dS);
                        ucColorL_Static.setValue(dL);

                        // Static uses slider_S and slider_B for saturation and lightness. The
                        // other effects use their own named sliders.
                        slider_S.Value = dS;
                        slider_B.Value = dL;

                        // Convert.ToInt32 rounds the hue to the nearest integer, with ties going
                        // to the even number: 120.5 becomes 120 and 121.5 becomes 122. The same
                        // integer feeds both the text and the color wheel.
                        int iHShow_Static = Convert.ToInt32(dH);
                        TbStaticHue.Text = Convert.ToString(iHShow_Static);
                        ucColorPicker_Static.ColorWheelSlider.Value = iHShow_Static;
                        ucColorR_Static.bDoNotTriggerTextChange = false;

                        break;
                    case 1:
                        ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        // Breathing follows the same steps as Static, using its own picker,
                        // fields, sliders and hue text.
                        ucColorPicker_Breathing.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                        ucColorH_Breathing.setValue(dH);
                        ucColorS_Breathing.setValue(dS);
                        ucColorL_Breathing.setValue(dL);

                        slider_Saturation_Breathing.Value = dS;
                        slider_Brighness_Breathing.Value = dL;

                        int iHShow_Breathing = Convert.ToInt32(dH);
                        TbBreathingHue.Text = Convert.ToString(iHShow_Breathing);
                        ucColorPicker_Breathing.ColorWheelSlider.Value = iHShow_Breathing;
                        ucColorR_Breathing.bDoNotTriggerTextChange = false;

                        break;
                    case 2:
                        break;
                    case 3:
                        ucColorR_Wave.bDoNotTriggerTextChange = true;
                        // Wave is combo index 3, and its picker does the conversion here. That
                        // index differs from the effect number 4 used when saving.
                        ucColorPicker_Wave.RGBtoHSL(nR, nG, nB, ref dH, ref dS, ref dL);
                        ucColorH_Wave.setValue(dH);
                        ucColorS_Wave.setValue(dS);
                        ucColorL_Wave.setValue(dL);

                        slider_Saturation_Wave.Value = dS;
                        slider_Brighness_Wave.Value = dL;

                        int iHShow_Wave = Convert.ToInt32(dH);
                        TbWaveHue.Text = Convert.ToString(iHShow_Wave);
                        ucColorPicker_Wave.ColorWheelSlider.Value = iHShow_Wave;
                        ucColorR_Wave.bDoNotTriggerTextChange = false;

                        break;
                }

            }
            catch (Exception exp)
            {
                OutputDebugString("[PRIVALIO][SetHSLParamsFromRGB] Exception: " + exp.Message.ToString());
            }
        }
        /// <summary>
        /// The reverse of SetHSLParamsFromRGB: the effect's picker turns H, S and L into RGB, and
        /// the RGB and HSL fields are both written. The sliders and color wheel are not changed
        /// here, only the hue text. Index 2 and any unmatched index do nothing.
        /// </summary>
        private void SetRGBParamsFromHSL(double dH, double dS, double dL)
        {
            try 
            {
                switch (cbEffect.SelectedIndex)
                {
                    case 0:
                        // The conversion happens before the red field's flag is raised, so a
                        // throwing conversion leaves the flag untouched.
                        ColorElements tmpColor = ucColorPicker_Static.HSLtoRGB(dH, dS, dL);
                        ucColorR_Static.bDoNotTriggerTextChange = true;
                        ucColorR_Static.setValue(Convert.ToInt32(tmpColor.R));
                        ucColorG_Static.setValue(Convert.ToInt32(tmpColor.G));
                        ucColorB_Static.setValue(Convert.ToInt32(tmpColor.B));
                        ucColorH_Static.setValue(dH);
                        ucColorS_Static.setValue(dS);
                        ucColorL_Static.setValue(dL);

                        // The hue text is rounded the same way as in SetHSLParamsFromRGB.
                        int iHShow_Static = Convert.ToInt32(dH);
                        TbStaticHue.Text = Convert.ToString(iHShow_Static);

                        ucColorR_Static.bDoNotTriggerTextChange = false;
                        break;
                    case 1:
                        ColorElements tmpColor_Breathing = ucColorPicker_Breathing.HSLtoRGB(dH, dS, dL);
                        ucColorR_Breathing.bDoNotTriggerTextChange = true;
                        ucColorR_Breathing.setValue(Convert.ToInt32(tmpColor_Breathing.R));
                        ucColorG_Breathing.setValue(Convert.ToInt32(tmpColor_Breathing.G));
                        ucColorB_Breathing.setValue(Convert.ToInt32(tmpColor_Breathing.B));
                        ucColorH_Breathing.setValue(dH);
                        ucColorS_Breathing.setValue(dS);
                        ucColorL_Breathing.setValue(dL);

                        int iHShow_Breathing = Convert.ToInt32(dH);
                        TbBreathingHue.Text = Convert.ToString(iHShow_Breathing);

                        ucColorR_Breathing.bDoNotTriggerTextChange = false;
                        break;
                    case 2:
                        break;
                    case 3:
                        ColorElements tmpColor_Wave = ucColorPicker_Wave.HSLtoRGB(dH, dS, dL);
                        ucColorR_Wave.bDoNotTriggerTextChange = true;
                        ucColorR_Wave.setValue(Convert.ToInt32(tmpColor_Wave.R));
                        ucColorG_Wave.setValue(Convert.ToInt32(tmpColor_Wave.G));
                        ucColorB_Wave.setValue(Convert.ToInt32(tmpColor_Wave.B));
                        ucColorH_Wave.setValue(dH);
                        ucColorS_Wave.setValue(dS);
                        ucColorL_Wave.setValue(dL);

                        int iHShow_Wave = Convert.ToInt32(dH);
                        TbWaveHue.Text = Convert.ToString(iHShow_Wave);

                        ucColorR_Wave.bDoNotTriggerTextChange = false;
                        break;
                }
            }
            catch (Exception exp)
            {
                OutputDebugString("[PRIVALIO][SetRGBParamsFromHSL] Exception: " + exp.Message.ToString());
            }
        }
        /// <summary>
        /// Serves two combo boxes. For cbEffect, it hides every option canvas and shows the one for
        /// the new index. For cbColorPattern_Wave, it rebuilds the wave pattern editor for the
        /// chosen pattern.
        /// </summary>
        private void cbEffect_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            BitmapImage bmp = null;
            if (sender == cbEffect)
            {
                // All five canvases are hidden first, so at most one is visible afterwards. An
                // index outside 0..4 leaves all of them hidden.
                Canvas_Static.Visibility = Visibility.Hidden;
                Canvas_Breathing.Visibility = Visibility.Hidden;
                Canvas_ColorCycle.Visibility = Visibility.Hidden;
                Canvas_Wave.Visibility = Visibility.Hidden;
                Canvas_CustomEffect.Visibility = Visibility.Hidden;

                // Combo indices 0 to 3 are Static, Breathing, Color Cycle and Wave, and each one
                // enables Save.
                if (cbEffect.SelectedIndex == 0)
                {
                    BtnSave.IsEnabled = true;
                    Canvas_Static.Visibility = Visibility.Visible;
                }
                else if (cbEffect.SelectedIndex == 1)
                {
                    BtnSave.IsEnabled = true;
                    Canvas_Breathing.Visibility = Visibility.Visible;
                }
                else if (cbEffect.SelectedIndex == 2)
                {
                    BtnSave.IsEnabled = true;
                    Canvas_ColorCycle.Visibility = Visibility.Visible;
                }
                else if (cbEffect.SelectedIndex == 3)
                {
                    BtnSave.IsEnabled = true;
                    // The last chosen wave pattern is restored before the brush slider is redrawn
                    // and the canvas shown.
                    cbColorPattern_Wave.SelectedIndex = iWaveSelectedPattern;
                    LineBrushSlider();
                    Canvas_Wave.Visibility = Visibility.Visible;
                }
                else if (cbEffect.SelectedIndex == 4)
                {
                    // Index 4 shows no canvas and leaves Save as it was. It follows the same
                    // Customize Effect and Default test as the custom effect button, but here it
                    // prepares color picker 4 and starts the editor before loading the profile.
                    int ceEnable = Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Customize Effect"));
                    if (ceEnable == 1)
                    {
                        if (Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Default")) == 0)
                        {
                            LoadDefaultColorPicker(4);
                            MainPage.getInstance().StartCustomEffect();
                            Customize_Effect.getInstance().LoadProfile();
                        }
                    }
                    else
                    {
                        MainPage.getInstance().StartCustomEffect();
                    }
                }
            }
            if (sender == cbColorPattern_Wave)
            {
                // The pattern canvas is emptied and count reset to 0, so the chosen pattern is
                // built from scratch.
                BtnSave.IsEnabled = true;
                PatternWaveCanvas.Children.Clear();
                count = 0;
                // The list is padded with new radio buttons up to five, so the indexing of slots 0
                // to 4 below cannot go out of range.
                if (rbbtnColorBar.Count != 5)
                {
                    for (int i = rbbtnColorBar.Count; i < 5; i++)
                        rbbtnColorBar.Add(new RadioButton());
                }
                // Every color bar button is unchecked and the selected slot is reset to 0 before
                // the pattern is applied.
                iSelectedRadiobtn = 0;
                rbbtnColorBar[0].IsChecked = false;
                rbbtnColorBar[1].IsChecked = false;
                rbbtnColorBar[2].IsChecked = false;
                rbbtnColorBar[3].IsChecked = false;
                rbbtnColorBar[4].IsChecked = false;

                // Each of the four pattern items sets its own index, preview image and linearBrush
                // entry, then calls ColorPatternSlide with the matching rbSelected value and the
                // current Wave RGB. If no item is selected, for example after SelectedIndex is set
                // to -1, none of these blocks runs.
                if (cbColorPattern00_Wave.IsSelected)
                {
                    iSelectedCombobox = 0;
                    iWaveSelectedPattern = 0;
                    bmp = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/point_patten/top_2.png"));
                    ImgWaveComboboxitem.Source = bmp;
                    rect = RectWaveComboboxitem;
                    rect.Fill = linearBrush[0];
                    // The current Wave R, G and B fields are converted to bytes here, so a field
                    // value outside 0..255 throws from inside this handler.
                    ColorPatternSlide(rbSelected.rb0Selected, Convert.ToByte(ucColorR_Wave.getValue()),
                        Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                }
                if (cbColorPattern01_Wave.IsSelected)
                {
                    iSelectedCombobox = 1;
                    iWaveSelectedPattern = 1;
                    bmp = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/point_patten/top_3.png"));
                    ImgWaveComboboxitem.Source = bmp;
                    rect = RectWaveComboboxitem;
                    rect.Fill = linearBrush[1];
                    ColorPatternSlide(rbSelected.rb1Selected, Convert.ToByte(ucColorR_Wave.getValue()), 
                        Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                }
                if (cbColorPattern02_Wave.IsSelected)
                {
                    iSelectedCombobox = 2;
                    iWaveSelectedPattern = 2;
                    bmp = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/point_patten/top_4.png"));
                    ImgWaveComboboxitem.Source = bmp;
                    rect = RectWaveComboboxitem;
                    rect.Fill = linearBrush[2];
                    ColorPatternSlide(rbSelected.rb2Selected, Convert.ToByte(ucColorR_Wave.getValue()), 
                        Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                }
                if (cbColorPattern03_Wave.IsSelected)
                {
                    iSelectedCombobox = 3;
                    iWaveSelectedPattern = 3;
                    bmp = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Keyboard/PRIVALIO/Resource_PRIVALIO/ComboBox/point_patten/top_5.png"));
                    ImgWaveComboboxitem.Source = bmp;
                    rect = RectWaveComboboxitem;
                    rect.Fill = linearBrush[3];
                    ColorPatternSlide(rbSelected.rb3Selected, Convert.ToByte(ucColorR_Wave.getValue()), 
                        Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                }
                
                 // The brush slider is redrawn after any pattern block, and also when none
                 // matched.
                 LineBrushSlider();
            }
        }
    }
}
