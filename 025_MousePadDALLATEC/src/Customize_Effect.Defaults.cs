/*
 * Resets the Customize_Effect control's effect tabs and its per-slot settings buffer to default
 * values. UI_ALLEffectDefault puts each tab's brightness, speed and direction radio buttons, RGB
 * pickers and color swatches back to defaults. The buffer methods create, append or reset
 * SETTING_CE entries in m_settings, of which 15 slots are addressed. SetEffectDefaultValue writes
 * one slot's effect ID, brightness, speed, light pattern and color rows. The UI and slot defaults
 * for Static, Breathing, Comet and StarryNight follow the same rule on MainPage's selected profile
 * index: index 1 gives (FF,00,FF), index 2 gives (00,00,FF), and any other index gives (FF,00,00).
 */
using MousePad_DALLATEC;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MousePad_DALLATEC
{
    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        #region Load default Value
        /// <summary>
        /// Resets every effect tab in a fixed order, ending with one HSL refresh; any exception
        /// stops the method at the throwing line, is written to debug output and is not rethrown,
        /// so tabs after that point keep their current state.
        /// </summary>
        private void UI_ALLEffectDefault()
        {
            try
            {
                #region Static
                // Each brightness group ends with exactly one button checked, the 100 level; every
                // tab below repeats this pattern, and speed groups likewise end on Medium.
                RBtnBrightness_100_Static.IsChecked = true;
                RBtnBrightness_75_Static.IsChecked = false;
                RBtnBrightness_50_Static.IsChecked = false;
                RBtnBrightness_25_Static.IsChecked = false;
                RBtnBrightness_0_Static.IsChecked = false;

                // The flag is raised on the R picker only, kept up through the three setValue
                // calls and the GradientSliderALL refresh, and lowered afterward; each tab with a
                // color picker uses the same bracket.
                ucColorR_Static.bDoNotTriggerTextChange = true;
                // The profile index is read again from the MainPage singleton on each check; an
                // index of 0, 3 or more, or -1 for no selection, falls to the red branch.
                if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                {
                    ucColorR_Static.setValue(0xFF);
                    ucColorG_Static.setValue(0);
                    ucColorB_Static.setValue(0xFF);
                }
                else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                {
                    ucColorR_Static.setValue(0);
                    ucColorG_Static.setValue(0);
                    ucColorB_Static.setValue(0xFF);
                }
                else
                {
                    ucColorR_Static.setValue(0xFF);
                    ucColorG_Static.setValue(0);
                    ucColorB_Static.setValue(0);
                }
                // The gradient refresh runs only after all three channels hold their new values,
                // and the tab is passed as its enum value cast to int.
                GradientSliderALL((int)Define.EffectTab.Static);
                ucColorR_Static.bDoNotTriggerTextChange = false;
                #endregion Static

                #region Breathing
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
                // The two double-color swatches are always red (FF,00,00) and magenta (FF,00,FF),
                // whatever the profile; these match rows 1 and 2 that SetEffectDefaultValue writes
                // for Breathing.
                RBtnDoubleColor01_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0xFF), Convert.ToByte(0x00), Convert.ToByte(0x00)));
                RBtnDoubleColor02_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0xFF), Convert.ToByte(0x00), Convert.ToByte(0xFF)));

                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                {
                    // In each branch the single-color swatch brush is given the same color as the
                    // pickers, e.g. profile index 2 gives a (00,00,FF) swatch and picker values 0,
                    // 0, 255.
                    RBtnSingleColor_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0xFF), Convert.ToByte(0x00), Convert.ToByte(0xFF)));
                    ucColorR_Breathing.setValue(0xFF);
                    ucColorG_Breathing.setValue(0);
                    ucColorB_Breathing.setValue(0xFF);
                }
                else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                {
                    RBtnSingleColor_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0xFF)));
                    ucColorR_Breathing.setValue(0);
                    ucColorG_Breathing.setValue(0);
                    ucColorB_Breathing.setValue(0xFF);
                }
                else
                {
                    RBtnSingleColor_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0xFF), Convert.ToByte(0x00), Convert.ToByte(0x00)));
                    ucColorR_Breathing.setValue(0xFF);
                    ucColorG_Breathing.setValue(0);
                    ucColorB_Breathing.setValue(0);
                }
                GradientSliderALL((int)Define.EffectTab.Breathing);
                ucColorR_Breathing.bDoNotTriggerTextChange = false;
                #endregion Breathing

                #region ColorCycle
                // Color Cycle has no color picker here, so only its brightness and speed buttons
                // are reset and no flag bracket is needed.
                RBtnBrightness_100_ColorCycle.IsChecked = true;
                RBtnBrightness_75_ColorCycle.IsChecked = false;
                RBtnBrightness_50_ColorCycle.IsChecked = false;
                RBtnBrightness_25_ColorCycle.IsChecked = false;
                RBtnBrightness_0_ColorCycle.IsChecked = false;

                RBtnSpeedSlow_ColorCycle.IsChecked = false;
                RBtnSpeedMedium_ColorCycle.IsChecked = true;
                RBtnSpeedFast_ColorCycle.IsChecked = false;
                #endregion ColorCycle

                #region Wave
                // Wave defaults to counterclockwise.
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

                // The Wave pattern list is set to its sixth entry, index 5.
                cbColorPattern_Wave.SelectedIndex = 5;

                ucColorR_Wave.bDoNotTriggerTextChange = true;
                // The Wave picker gets the fixed color (255,0,13), whatever the profile; this
                // equals row 0 that SetEffectDefaultValue writes for Wave.
                ucColorR_Wave.setValue(0xFF);
                ucColorG_Wave.setValue(0);
                ucColorB_Wave.setValue(13);
                GradientSliderALL((int)Define.EffectTab.Wave);

                // FillDefaultRadioBtnColor is called while the Wave flag is still raised, so it
                // runs inside the same bracket as the picker values.
                FillDefaultRadioBtnColor();

                ucColorR_Wave.bDoNotTriggerTextChange = false;
                #endregion Wave

                #region WavePlane
                // Wave Plane resets its four direction buttons to Up, and, like Color Cycle, has
                // no picker to reset.
                RBtnUp_WavePlane.IsChecked = true;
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
                #endregion WavePlane

                #region Comet
                // Comet has three direction choices; counterclockwise is the default.
                RBtnCounterclockwise_Comet.IsChecked = true;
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

                // Comet and Glowing Yoyo use the same three-way profile color choice as Static.
                ucColorR_Comet.bDoNotTriggerTextChange = true;
                if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                {
                    ucColorR_Comet.setValue(0xFF);
                    ucColorG_Comet.setValue(0);
                    ucColorB_Comet.setValue(0xFF);
                }
                else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                {
                    ucColorR_Comet.setValue(0);
                    ucColorG_Comet.setValue(0);
                    ucColorB_Comet.setValue(0xFF);
                }
                else
                {
                    ucColorR_Comet.setValue(0xFF);
                    ucColorG_Comet.setValue(0);
                    ucColorB_Comet.setValue(0);
                }
                GradientSliderALL((int)Define.EffectTab.Comet);
                ucColorR_Comet.bDoNotTriggerTextChange = false;
                #endregion Comet

                #region GlowingYoyo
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
                if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                {
                    ucColorR_GlowingYoyo.setValue(0xFF);
                    ucColorG_GlowingYoyo.setValue(0);
                    ucColorB_GlowingYoyo.setValue(0xFF);
                }
                else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                {
                    ucColorR_GlowingYoyo.setValue(0);
                    ucColorG_GlowingYoyo.setValue(0);
                    ucColorB_GlowingYoyo.setValue(0xFF);
                }
                else
                {
                    ucColorR_GlowingYoyo.setValue(0xFF);
                    ucColorG_GlowingYoyo.setValue(0);
                    ucColorB_GlowingYoyo.setValue(0);
                }
                GradientSliderALL((int)Define.EffectTab.GlowingYoyo);
                ucColorR_GlowingYoyo.bDoNotTriggerTextChange = false;
                #endregion GlowingYoyo

                #region Cross
                // Cross resets brightness and speed the same way as the other tabs.
                RBtnBrightness_100_Cross.IsChecked = true;
                RBtnBrightness_75_Cross.IsChecked = false;
                RBtnBrightness_50_Cross.IsChecked = false;
                RBtnBrightness_25_Cross.IsChecked = false;
                RBtnBrightness_0_Cross.IsChecked = false;

                RBtnSpeedSlow_Cross.IsChecked = false;
                RBtnSpeedMedium_Cross.IsChecked = true;
                RBtnSpeedFast_Cross.IsChecked = false;

                // Color 01 is selected, with swatches red and magenta; the picker below gets red
                // whatever the profile, matching rows 0 and 1 of the Cross slot default.
                RbtnColor01_Cross.IsChecked = true;
                RbtnColor01_Cross.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0xFF), Convert.ToByte(0x00), Convert.ToByte(0x00)));
                RbtnColor02_Cross.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0xFF), Convert.ToByte(0x00), Convert.ToByte(0xFF)));

                ucColorR_Cross.bDoNotTriggerTextChange = true;
                ucColorR_Cross.setValue(0xFF);
                ucColorG_Cross.setValue(0);
                ucColorB_Cross.setValue(0);
                GradientSliderALL((int)Define.EffectTab.Cross);
                ucColorR_Cross.bDoNotTriggerTextChange = false;
                #endregion Cross

                #region StarryNight
                RBtnBrightness_100_StarryNight.IsChecked = true;
                RBtnBrightness_75_StarryNight.IsChecked = false;
                RBtnBrightness_50_StarryNight.IsChecked = false;
                RBtnBrightness_25_StarryNight.IsChecked = false;
                RBtnBrightness_0_StarryNight.IsChecked = false;

                RBtnSpeedSlow_StarryNight.IsChecked = false;
                RBtnSpeedMedium_StarryNight.IsChecked = true;
                RBtnSpeedFast_StarryNight.IsChecked = false;

                // Starry Night starts with the sky off, single-color stars, and the single-color
                // star button checked.
                Rbtn_Sky_Off_StarryNight.IsChecked = true;
                Rbtn_Sky_Single_StarryNight.IsChecked = false;

                Rbtn_Stars_Single_StarryNight.IsChecked = true;
                Rbtn_Stars_Random_StarryNight.IsChecked = false;

                RbtnSingleColor_Stars_StarsStarryNight.IsChecked = true;

                ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                // The sky and star swatches both take the same profile color as the pickers.
                if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                {
                    RbtnSingleColor_Sky_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0xFF), Convert.ToByte(0x00), Convert.ToByte(0xFF)));
                    RbtnSingleColor_Stars_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0xFF), Convert.ToByte(0x00), Convert.ToByte(0xFF)));
                    ucColorR_StarryNight.setValue(0xFF);
                    ucColorG_StarryNight.setValue(0);
                    ucColorB_StarryNight.setValue(0xFF);
                }
                else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                {
                    RbtnSingleColor_Sky_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0xFF)));
                    RbtnSingleColor_Stars_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0xFF)));
                    ucColorR_StarryNight.setValue(0);
                    ucColorG_StarryNight.setValue(0);
                    ucColorB_StarryNight.setValue(0xFF);
                }
                else
                {
                    RbtnSingleColor_Sky_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0xFF), Convert.ToByte(0x00), Convert.ToByte(0x00)));
                    RbtnSingleColor_Stars_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(0xFF), Convert.ToByte(0x00), Convert.ToByte(0x00)));
                    ucColorR_StarryNight.setValue(0xFF);
                    ucColorG_StarryNight.setValue(0);
                    ucColorB_StarryNight.setValue(0);
                }
                GradientSliderALL((int)Define.EffectTab.StarryNight);
                ucColorR_StarryNight.bDoNotTriggerTextChange = false;
                #endregion StarryNight

                // Runs once after every tab's RGB picker holds its default, so HSL values are
                // derived from the final RGB values; it is still inside the try block.
                SetHSLParamsFromRGBAll();
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, under a fixed tag prefix.
                OutputDebugString("[GLOW PAD][CE_LoadUIDefault] Exception: " + ex.Message.ToString());
            }
        }
        #endregion Load default Value

        #region initial
        /// <summary>
        /// Builds the buffer by appending 15 fresh entries and writing each one through
        /// m_settings[i], so the index matches the new entry only when the list starts empty. Each
        /// slot gets effect 254, pattern 0, brightness 4, speed 4 and seven black color rows.
        /// </summary>
        private void SettingBufferInitalize()
        {
            for (int i = 0; i < 15; i++)
            {
                // A new SETTING_CE is created for each slot; the color loop relies on its Color
                // array having at least 7 rows of 3 channels.
                Define.SETTING_CE default_setting = new Define.SETTING_CE();
                m_settings.Add(default_setting);
                // Speed 4 is used here, whereas SettingBufferAddEmpty and the start overload use
                // 6.
                m_settings[i].iWhichEffect = 254;
                m_settings[i].iLightPattern = 0;
                m_settings[i].iBrightness = 4;
                m_settings[i].iSpeed = 4;
                for (int j = 0; j < 7; j++)
                {
                    m_settings[i].Color[j, 0] = 0;
                    m_settings[i].Color[j, 1] = 0;
                    m_settings[i].Color[j, 2] = 0;
                }
            }
        }

        /// <summary>
        /// Appends one entry and then writes to index 14, so the values land on the new entry only
        /// when the list held exactly 14 items before the call.
        /// </summary>
        private void SettingBufferAddEmpty()
        {
            Define.SETTING_CE default_setting = new Define.SETTING_CE();
            m_settings.Add(default_setting);
            m_settings[14].iWhichEffect = 254;
            m_settings[14].iLightPattern = 0;
            m_settings[14].iBrightness = 4;
            m_settings[14].iSpeed = 6;
            for (int i = 0; i < 7; i++)
            {
                m_settings[14].Color[i, 0] = 0;
                m_settings[14].Color[i, 1] = 0;
                m_settings[14].Color[i, 2] = 0;
            }
        }

        /// <summary>
        /// Resets slots start through 14 in place without adding entries, so the list must already
        /// hold at least 15 items. When m_bAddFlag is set, the first slot is skipped and the flag
        /// is cleared, e.g. start 3 with the flag set resets slots 4 to 14; a start of 15 or more
        /// resets nothing.
        /// </summary>
        private void SettingBufferInitalize(int start)
        {
            if (m_bAddFlag == true)
            {
                start++;
                m_bAddFlag = false;
            }
            for (int n = start; n < 15; n++)
            {
                m_settings[n].iWhichEffect = 254;
                m_settings[n].iLightPattern = 0;
                m_settings[n].iBrightness = 4;
                m_settings[n].iSpeed = 6;
                for (int i = 0; i < 7; i++)
                {
                    m_settings[n].Color[i, 0] = 0;
                    m_settings[n].Color[i, 1] = 0;
                    m_settings[n].Color[i, 2] = 0;
                }
            }
        }
        /// <summary>
        /// Zeroes color rows start through 6 of slot idx and leaves rows below start alone, e.g.
        /// start 2 keeps rows 0 and 1; a start of 7 or more changes nothing.
        /// </summary>
        private void SettingColorBufferInitalize(int idx, int start)
        {
            for (int i = start; i < 7; i++)
            {
                (m_settings[idx].Color[i, 0]) = 0;
                (m_settings[idx].Color[i, 1]) = 0;
                (m_settings[idx].Color[i, 2]) = 0;
            }
        }
        #endregion initial

        /// <summary>
        /// 設定 Effect 預設值及初始值.
        /// </summary>
        private void SetEffectDefaultValue(string EffectName, int lvEffectIndex)
        {
            // The name is turned into an effect ID, which is stored in the slot and also used as
            // the row index into Define.SPEED, so it must be a valid row there.
            int EffectID = EffectNameToID(EffectName);

            m_settings[lvEffectIndex].iWhichEffect = EffectID;
            // Brightness is always reset to 4; speed is taken from column 1 of the effect's row in
            // Define.SPEED.
            m_settings[lvEffectIndex].iBrightness = 4;
            m_settings[lvEffectIndex].iSpeed = Define.SPEED[EffectID, 1];
            // An ID that matches no branch below only gets the effect ID, brightness and speed
            // written; its light pattern and colors keep their old values.
            if (EffectID == (int)Define.EffectID.Static)
            { //static
                m_settings[lvEffectIndex].iLightPattern = 0;
                if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                {
                    // Static writes only row 0, so rows 1 to 6 keep whatever they held before.
                    m_settings[lvEffectIndex].Color[0, 0] = 0xFF;
                    m_settings[lvEffectIndex].Color[0, 1] = 0;
                    m_settings[lvEffectIndex].Color[0, 2] = 0xFF;
                }
                else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                {
                    m_settings[lvEffectIndex].Color[0, 0] = 0;
                    m_settings[lvEffectIndex].Color[0, 1] = 0;
                    m_settings[lvEffectIndex].Color[0, 2] = 0xFF;
                }
                else
                {
                    m_settings[lvEffectIndex].Color[0, 0] = 0xFF;
                    m_settings[lvEffectIndex].Color[0, 1] = 0;
                    m_settings[lvEffectIndex].Color[0, 2] = 0;
                }
            }
            else if (EffectID == (int)Define.EffectID.Breathing)
            { //Breathing
                // Breathing writes row 0 from the profile and rows 1 and 2 with fixed colors; rows
                // 3 to 6 are left untouched.
                m_settings[lvEffectIndex].iLightPattern = 0;
                if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                {
                    m_settings[lvEffectIndex].Color[0, 0] = 0xFF;
                    m_settings[lvEffectIndex].Color[0, 1] = 0;
                    m_settings[lvEffectIndex].Color[0, 2] = 0xFF;
                }
                else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                {
                    m_settings[lvEffectIndex].Color[0, 0] = 0;
                    m_settings[lvEffectIndex].Color[0, 1] = 0;
                    m_settings[lvEffectIndex].Color[0, 2] = 0xFF;
                }
                else
                {
                    m_settings[lvEffectIndex].Color[0, 0] = 0xFF;
                    m_settings[lvEffectIndex].Color[0, 1] = 0;
                    m_settings[lvEffectIndex].Color[0, 2] = 0;
                }
                // Rows 1 and 2 are red and magenta, the same colors the Breathing double-color
                // swatches get in UI_ALLEffectDefault.
                m_settings[lvEffectIndex].Color[1, 0] = 0xFF;
                m_settings[lvEffectIndex].Color[1, 1] = 0;
                m_settings[lvEffectIndex].Color[1, 2] = 0;
                m_settings[lvEffectIndex].Color[2, 0] = 0xFF;
                m_settings[lvEffectIndex].Color[2, 1] = 0;
                m_settings[lvEffectIndex].Color[2, 2] = 0xFF;
            }
            else if (EffectID == (int)Define.EffectID.ColorCycle)
            { //Color Cycle
                m_settings[lvEffectIndex].iLightPattern = 0;
                // Color Cycle stores no colors: all seven rows are zeroed.
                SettingColorBufferInitalize(lvEffectIndex, 0);
            }
            else if (EffectID == (int)Define.EffectID.Wave)
            { //Wave
                // Wave uses light pattern 81 and fills all seven rows with fixed colors, so no old
                // color survives; rows 0 and 6 are both (255,0,13), and row 0 equals the Wave
                // picker default.
                m_settings[lvEffectIndex].iLightPattern = 81;
                m_settings[lvEffectIndex].Color[0, 0] = 0xFF;
                m_settings[lvEffectIndex].Color[0, 1] = 0;
                m_settings[lvEffectIndex].Color[0, 2] = 13;
                m_settings[lvEffectIndex].Color[1, 0] = 254;
                m_settings[lvEffectIndex].Color[1, 1] = 0;
                m_settings[lvEffectIndex].Color[1, 2] = 0xFF;
                m_settings[lvEffectIndex].Color[2, 0] = 0;
                m_settings[lvEffectIndex].Color[2, 1] = 6;
                m_settings[lvEffectIndex].Color[2, 2] = 0xFF;
                m_settings[lvEffectIndex].Color[3, 0] = 0;
                m_settings[lvEffectIndex].Color[3, 1] = 250;
                m_settings[lvEffectIndex].Color[3, 2] = 0xFF;
                m_settings[lvEffectIndex].Color[4, 0] = 1;
                m_settings[lvEffectIndex].Color[4, 1] = 0xFF;
                m_settings[lvEffectIndex].Color[4, 2] = 0;
                m_settings[lvEffectIndex].Color[5, 0] = 0xFF;
                m_settings[lvEffectIndex].Color[5, 1] = 246;
                m_settings[lvEffectIndex].Color[5, 2] = 0;
                m_settings[lvEffectIndex].Color[6, 0] = 0xFF;
                m_settings[lvEffectIndex].Color[6, 1] = 0;
                m_settings[lvEffectIndex].Color[6, 2] = 13;
            }
            else if (EffectID == (int)Define.EffectID.WavePlane)
            { //Wave Plane
                // Wave Plane stores no colors: all seven rows are zeroed.
                m_settings[lvEffectIndex].iLightPattern = 0;
                SettingColorBufferInitalize(lvEffectIndex, 0);
            }
            else if (EffectID == (int)Define.EffectID.Comet)
            { //Comet
                // Comet uses light pattern 1 and a profile color in row 0; the call below zeroes
                // rows 1 to 6.
                m_settings[lvEffectIndex].iLightPattern = 1;
                if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                {
                    m_settings[lvEffectIndex].Color[0, 0] = 0xFF;
                    m_settings[lvEffectIndex].Color[0, 1] = 0;
                    m_settings[lvEffectIndex].Color[0, 2] = 0xFF;
                }
                else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                {
                    m_settings[lvEffectIndex].Color[0, 0] = 0;
                    m_settings[lvEffectIndex].Color[0, 1] = 0;
                    m_settings[lvEffectIndex].Color[0, 2] = 0xFF;
                }
                else
                {
                    m_settings[lvEffectIndex].Color[0, 0] = 0xFF;
                    m_settings[lvEffectIndex].Color[0, 1] = 0;
                    m_settings[lvEffectIndex].Color[0, 2] = 0;
                }
                SettingColorBufferInitalize(lvEffectIndex, 1);
            }
            else if (EffectID == (int)Define.EffectID.GlowingYoyo)
            { //Glowing Yoyo
                // Glowing Yoyo uses light pattern 1, and all seven of its color rows are zeroed,
                // so no profile color is stored in the slot.
                m_settings[lvEffectIndex].iLightPattern = 1;
                SettingColorBufferInitalize(lvEffectIndex, 0);
            }
            else if (EffectID == (int)Define.EffectID.Cross)
            { //Cross
                // Cross stores red in row 0 and magenta in row 1, whatever the profile.
                m_settings[lvEffectIndex].iLightPattern = 0;
                m_settings[lvEffectIndex].Color[0, 0] = 0xFF;
                m_settings[lvEffectIndex].Color[0, 1] = 0;
                m_settings[lvEffectIndex].Color[0, 2] = 0;
                m_settings[lvEffectIndex].Color[1, 0] = 0xFF;
                m_settings[lvEffectIndex].Color[1, 1] = 0;
                m_settings[lvEffectIndex].Color[1, 2] = 0xFF;

                SettingColorBufferInitalize(lvEffectIndex, 2); //因為設定預設值下，所以讓 buffer 的 index 2~6 為 000
            }
            else if (EffectID == (int)Define.EffectID.StarryNight)
            {
                // Starry Night puts the same profile color in rows 0 and 1, e.g. profile index 1
                // gives (255,0,255) in both rows.
                m_settings[lvEffectIndex].iLightPattern = 0;
                if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                {
                    m_settings[lvEffectIndex].Color[0, 0] = 0xFF;
                    m_settings[lvEffectIndex].Color[0, 1] = 0;
                    m_settings[lvEffectIndex].Color[0, 2] = 0xFF;
                    m_settings[lvEffectIndex].Color[1, 0] = 0xFF;
                    m_settings[lvEffectIndex].Color[1, 1] = 0;
                    m_settings[lvEffectIndex].Color[1, 2] = 0xFF;
                }
                else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                {
                    m_settings[lvEffectIndex].Color[0, 0] = 0;
                    m_settings[lvEffectIndex].Color[0, 1] = 0;
                    m_settings[lvEffectIndex].Color[0, 2] = 0xFF;
                    m_settings[lvEffectIndex].Color[1, 0] = 0;
                    m_settings[lvEffectIndex].Color[1, 1] = 0;
                    m_settings[lvEffectIndex].Color[1, 2] = 0xFF;
                }
                else
                {
                    m_settings[lvEffectIndex].Color[0, 0] = 0xFF;
                    m_settings[lvEffectIndex].Color[0, 1] = 0;
                    m_settings[lvEffectIndex].Color[0, 2] = 0;
                    m_settings[lvEffectIndex].Color[1, 0] = 0xFF;
                    m_settings[lvEffectIndex].Color[1, 1] = 0;
                    m_settings[lvEffectIndex].Color[1, 2] = 0;
                }

                SettingColorBufferInitalize(lvEffectIndex, 2); //因為設定預設值下，所以讓 buffer 的 index 2~6 為 000
            }
        }
    }
}
