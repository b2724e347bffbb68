/*
 * Restores the lighting page from the stored profile. Five shared values (Speed, Lightness,
 * RandColor, Direction, Width) and the effect index are read from the "Lighting" section. A switch
 * on the effect index then reads that effect's own section, checks the matching radio buttons,
 * paints colour swatches, copies colours into m_setting and refreshes the colour state through
 * SetHSLParamsFromRGB followed by GradientSlider. Stored numbers reach the screen only through
 * exact matches, so a value outside a group's listed set leaves that group unchanged. Several
 * branches also write default colours back into the profile, so loading changes the ini.
 * m_bLoadProfile is set only after the switch completes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZALDENIX
{
    /// <summary>
    /// Lighting.xaml 的互動邏輯
    /// </summary>
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Every stored value passes through Convert.ToInt32, so one key holding text that is not
        /// an integer throws partway through. The load then stops with some controls already
        /// updated and m_bLoadProfile not set. Colour values also pass through Convert.ToByte,
        /// which throws OverflowException for anything below 0 or above 255, so every stored colour
        /// channel must lie in 0–255.
        /// </summary>
        public void LoadProfile()
        {
            // Clearing the selection first makes the later assignment from the profile a real
            // change of index, even when the stored effect equals the one already shown. A
            // ComboBox raises SelectionChanged only when the index actually changes. The one
            // exception is a stored effect of -1.
            cbEffect.SelectedIndex = -1;
            // The flag is raised before the default picker is loaded and is not lowered anywhere
            // in this method.
            m_bColorPicker = true;
            // The argument is -1 here, because the selection was cleared just before and the
            // profile's effect index has not been read yet.
            LoadDefaultColorPicker(cbEffect.SelectedIndex);
            EffectModeData[] effectModeData = new EffectModeData[5];

            for (int i = 0; i < 5; i++)
            {
                effectModeData[i] = new EffectModeData();
            }

            //Load Global value from ini

            int Speed;
            // These locals hold the raw stored numbers. Each case below compares them against its
            // own fixed set of values rather than validating or clamping them.
            int Lightness;
            int RandColor;
            int Direction;
            int Width;

            //Load Global Lithting Mode Value

            Speed = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Lighting", "Speed"));
            // Every case compares Lightness only against 0, 25, 50, 75 and 100. For example, a
            // stored 60 checks no brightness button in any effect, and the button checked before
            // the load stays as it was.
            Lightness = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Lighting", "Lightness"));
            // In each effect that offers random colours, RandColor equal to 1 wins over that
            // effect's own Single or Off-style colour choice. The colour branches are then skipped
            // entirely.
            RandColor = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Lighting", "RandColor"));
            // Direction is used only by the Wave case, which maps nine values from 0 to 8, and the
            // Quicksand case, which maps only 6 and 2. Every other effect ignores it.
            Direction = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Lighting", "Direction"));
            // Width is used only by the Wave and Ripple cases, which map 0, 1 and 2 to narrow,
            // medium and wide buttons.
            Width = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Lighting", "Width"));
            // The effect index goes straight into the combo box. The switch below reads
            // SelectedIndex back instead of the raw number, so it acts on whatever index the combo
            // box actually holds after the assignment.
            cbEffect.SelectedIndex = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Lighting", "Effect"));


            // Cases 0 to 9 each restore one effect. Any other index matches no case, so nothing
            // but m_bLoadProfile is changed after the global values are read.
            switch (cbEffect.SelectedIndex)
            {

                #region Static
                // Static has a single colour from the "Static" section and a brightness choice
                // only. It has no random, double-colour, speed or direction handling, and it
                // ignores RandColor.
                case 0:
                    // The channels are read as plain integers. They are not range-checked here
                    // before being handed to the colour controls.
                    int colorR, colorG, colorB;
                    colorR = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Static", "colorR"));
                    colorG = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Static", "colorG"));
                    colorB = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Static", "colorB"));
                    // The suppression flag is raised on the R control only, before any setValue
                    // call, and is lowered only after GradientSlider. The whole restore therefore
                    // runs with it set. The G and B controls get no such flag here.
                    ucColorR_Static.bDoNotTriggerTextChange = true;
                    // R, G and B are set in that order. The HSL step below reads their text boxes,
                    // so all three must be set first.
                    ucColorR_Static.setValue(colorR);
                    ucColorG_Static.setValue(colorG);
                    ucColorB_Static.setValue(colorB);
                    // The HSL parameters come from the text boxes, not from the integers read
                    // above. They therefore reflect whatever setValue left in tbColor.Text. Text
                    // that is not an integer makes Convert.ToInt32 throw here.
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Static.tbColor.Text), Convert.ToInt32(ucColorG_Static.tbColor.Text), Convert.ToInt32(ucColorB_Static.tbColor.Text));
                    // Only the Static case also hands the colour to ucColorPicker_Static.RGBtoHSL.
                    // It does so from getValue rather than from the text boxes.
                    ucColorPicker_Static.RGBtoHSL(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());
                    // GradientSlider runs after the HSL parameters are set. Every case that
                    // restores a colour keeps this same order: SetHSLParamsFromRGB first, then
                    // GradientSlider.
                    GradientSlider();
                    // The flag is lowered only after the colour and slider work above, so any text
                    // changes those calls cause still happen while it is set.
                    ucColorR_Static.bDoNotTriggerTextChange = false;

                    // The five brightness tests are separate ifs, but the values differ, so at
                    // most one button is checked. For example, 25 checks RBtnStaticBrightness_25
                    // and no other.
                    if (Lightness == 0)
                    {
                        RBtnStaticBrightness_0.IsChecked = true;
                    }

                    if (Lightness == 25)
                    {
                        RBtnStaticBrightness_25.IsChecked = true;
                    }

                    if (Lightness == 50)
                    {
                        RBtnStaticBrightness_50.IsChecked = true;
                    }

                    if (Lightness == 75)
                    {
                        RBtnStaticBrightness_75.IsChecked = true;
                    }

                    if (Lightness == 100)
                    {
                        RBtnStaticBrightness_100.IsChecked = true;
                    }

                    break;
                #endregion

                #region Breathing
                // Breathing has three colour modes, chosen in this order: random when RandColor is
                // 1, single when the section's Single flag is 1, and double-colour otherwise.
                // Speed and brightness are restored the same way in every mode.
                case 1:
                    int bSingle, bColorR, bColorG, bColorB;
                    int bColor1_R, bColor1_G, bColor1_B;
                    int bColor2_R, bColor2_G, bColor2_B;

                    // All ten Breathing values are read before the mode is known. Malformed text
                    // in any of them throws even if the chosen mode does not use that value.
                    bSingle = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "Single"));
                    bColorR = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "colorR"));
                    bColorG = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "colorG"));
                    bColorB = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "colorB"));
                    bColor1_R = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "Color_Double01_R"));
                    bColor1_G = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "Color_Double01_G"));
                    bColor1_B = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "Color_Double01_B"));
                    bColor2_R = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "Color_Double02_R"));
                    bColor2_G = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "Color_Double02_G"));
                    bColor2_B = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "Color_Double02_B"));
                    // As in the Static case, only the R editor's flag is raised for the duration
                    // of the restore.
                    ucColorR_Breathing.bDoNotTriggerTextChange = true;

                    // Example: RandColor 1 with Single 1 checks only the random button. No colour
                    // reaches the editors, swatches or m_setting, and the profile is not
                    // rewritten.
                    if (RandColor == 1)
                    {
                        RbtnRandom_Breathing.IsChecked = true;
                    }
                    else if (bSingle == 1)
                    {

                        // Single mode puts the stored colour into the editors, into
                        // m_setting.BreathingColor_Single as R, G, B at indices 0, 1, 2, and onto
                        // the swatch button.
                        RbtnSingle_Breathing.IsChecked = true;
                        ucColorR_Breathing.setValue(bColorR);
                        ucColorG_Breathing.setValue(bColorG);
                        ucColorB_Breathing.setValue(bColorB);
                        m_setting.BreathingColor_Single[0] = bColorR;
                        m_setting.BreathingColor_Single[1] = bColorG;
                        m_setting.BreathingColor_Single[2] = bColorB;
                        // Convert.ToByte needs each channel within 0–255, or it throws
                        // OverflowException before the swatch is painted.
                        RbtnSingleColor_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(bColorR), Convert.ToByte(bColorG), Convert.ToByte(bColorB)));
                        // Loading in single mode overwrites both double-colour slots in the
                        // profile with fixed defaults: colour 1 becomes 255,0,0 and colour 2
                        // becomes 255,0,255. Any double colours stored before are lost from the
                        // ini.
                        IniHelper.getInstance().setProfile("Breathing", "Color_Double01_R", Convert.ToString(255));
                        IniHelper.getInstance().setProfile("Breathing", "Color_Double01_G", Convert.ToString(0));
                        IniHelper.getInstance().setProfile("Breathing", "Color_Double01_B", Convert.ToString(0));
                        IniHelper.getInstance().setProfile("Breathing", "Color_Double02_R", Convert.ToString(255));
                        IniHelper.getInstance().setProfile("Breathing", "Color_Double02_G", Convert.ToString(0));
                        IniHelper.getInstance().setProfile("Breathing", "Color_Double02_B", Convert.ToString(255));
                    }
                    else
                    {
                        // Double mode checks both the mode button and the first colour's button,
                        // so the editors below edit colour 1.
                        RbtnDouble_Breathing.IsChecked = true;
                        RbtnDoubleColor01_Breathing.IsChecked = true;
                        // The editors receive only colour 1. Colour 2 is shown only on its swatch
                        // and stored in m_setting.
                        ucColorR_Breathing.setValue(bColor1_R);
                        ucColorG_Breathing.setValue(bColor1_G);
                        ucColorB_Breathing.setValue(bColor1_B);
                        // The text boxes are also written directly, so SetHSLParamsFromRGB below
                        // reads colour 1 from them whatever setValue itself does to the text.
                        ucColorR_Breathing.tbColor.Text = Convert.ToString(bColor1_R);
                        ucColorG_Breathing.tbColor.Text = Convert.ToString(bColor1_G);
                        ucColorB_Breathing.tbColor.Text = Convert.ToString(bColor1_B);
                        // Both colours go into m_setting at indices 0, 1 and 2 for R, G and B,
                        // even though only colour 1 is on screen.
                        m_setting.BreathingColor_Double01[0] = bColor1_R;
                        m_setting.BreathingColor_Double01[1] = bColor1_G;
                        m_setting.BreathingColor_Double01[2] = bColor1_B;
                        m_setting.BreathingColor_Double02[0] = bColor2_R;
                        m_setting.BreathingColor_Double02[1] = bColor2_G;
                        m_setting.BreathingColor_Double02[2] = bColor2_B;
                        // Both swatches are painted, each through Convert.ToByte, so each channel
                        // of both colours must be within 0–255.
                        RbtnDoubleColor01_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(bColor1_R), Convert.ToByte(bColor1_G), Convert.ToByte(bColor1_B)));
                        RbtnDoubleColor02_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(bColor2_R), Convert.ToByte(bColor2_G), Convert.ToByte(bColor2_B)));
                        // Loading in double mode resets the profile's single colour to 255,0,0.
                        // The stored single colour is then lost from the ini.
                        IniHelper.getInstance().setProfile("Breathing", "colorR", Convert.ToString(255));
                        IniHelper.getInstance().setProfile("Breathing", "colorG", Convert.ToString(0));
                        IniHelper.getInstance().setProfile("Breathing", "colorB", Convert.ToString(0));
                    }

                    // In the random branch nothing was written to the Breathing editors, so the
                    // HSL values come from whatever those text boxes already held.
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Breathing.tbColor.Text), Convert.ToInt32(ucColorG_Breathing.tbColor.Text), Convert.ToInt32(ucColorB_Breathing.tbColor.Text));
                    GradientSlider();
                    // The R editor's flag is lowered only after the HSL parameters and gradient
                    // are refreshed.
                    ucColorR_Breathing.bDoNotTriggerTextChange = false;

                    // Brightness is restored from the shared Lightness value, mapped exactly as in
                    // the Static case but to the Breathing buttons.
                    if (Lightness == 0)
                    {
                        RBtnBreathingBrightness_0.IsChecked = true;
                    }

                    if (Lightness == 25)
                    {
                        RBtnBreathingBrightness_25.IsChecked = true;
                    }

                    if (Lightness == 50)
                    {
                        RBtnBreathingBrightness_50.IsChecked = true;
                    }

                    if (Lightness == 75)
                    {
                        RBtnBreathingBrightness_75.IsChecked = true;
                    }

                    if (Lightness == 100)
                    {
                        RBtnBreathingBrightness_100.IsChecked = true;
                    }

                    // Breathing speeds map 7 to long, 4 to medium and 2 to short. Any other value
                    // checks none of the three.
                    if (Speed == 7)
                    {
                        RbtnSpeedLong_DURATION_Breathing.IsChecked = true;
                    }

                    if (Speed == 4)
                    {
                        RbtnSpeedMedium_DURATION_Breathing.IsChecked = true;
                    }

                    if (Speed == 2)
                    {
                        RbtnSpeedShort_DURATION_Breathing.IsChecked = true;
                    }
                    break;
                #endregion

                #region Color Cycle
                // Color Cycle restores no colour at all, only brightness and speed, and it ignores
                // RandColor, Direction and Width.
                case 2:
                    if (Lightness == 0)
                    {
                        RBtnColorCycleBrightness_0.IsChecked = true;
                    }

                    if (Lightness == 25)
                    {
                        RBtnColorCycleBrightness_25.IsChecked = true;
                    }

                    if (Lightness == 50)
                    {
                        RBtnColorCycleBrightness_50.IsChecked = true;
                    }

                    if (Lightness == 75)
                    {
                        RBtnColorCycleBrightness_75.IsChecked = true;
                    }

                    if (Lightness == 100)
                    {
                        RBtnColorCycleBrightness_100.IsChecked = true;
                    }

                    // Color Cycle speeds map 6 to slow, 3 to medium and 1 to fast.
                    if (Speed == 6)
                    {
                        RbtnSpeedSlow_ColorCycle.IsChecked = true;
                    }

                    if (Speed == 3)
                    {
                        RbtnSpeedMedium_ColorCycle.IsChecked = true;
                    }

                    if (Speed == 1)
                    {
                        RbtnSpeedFast_ColorCycle.IsChecked = true;
                    }
                    break;
                #endregion

                #region Wave
                // The pattern count and index are kept in fields rather than locals, then passed
                // to ColorPattern_LoadProfile further down.
                case 3:
                    // These come from the "SeparateLocation" section. Wave and Ripple read the
                    // same keys, so both effects share one stored pattern.
                    iLoadProfile_PatternCount = System.Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateCount"));
                    iLoadProfile_PatternIndex = System.Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "PatternIndex"));

                    // Keys SeparateLocation1 to SeparateLocation7 fill indices 0 to 6, so
                    // m_setting.SeparateLocation must hold at least seven entries or this throws
                    // IndexOutOfRangeException.
                    m_setting.SeparateLocation[0] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation1"));
                    m_setting.SeparateLocation[1] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation2"));
                    m_setting.SeparateLocation[2] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation3"));
                    m_setting.SeparateLocation[3] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation4"));
                    m_setting.SeparateLocation[4] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation5"));
                    m_setting.SeparateLocation[5] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation6"));
                    m_setting.SeparateLocation[6] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation7"));

                    // Seven stored colours fill the rows of SeparateColor: Color01 goes to row 0,
                    // up to Color07 in row 6. Each row holds R, G and B in columns 0, 1 and 2. The
                    // "Wave&Ripple" section is shared, so Wave and Ripple show the same palette.
                    m_setting.SeparateColor[0, 0] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color01_R"));
                    m_setting.SeparateColor[0, 1] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color01_G"));
                    m_setting.SeparateColor[0, 2] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color01_B"));
                    m_setting.SeparateColor[1, 0] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color02_R"));
                    m_setting.SeparateColor[1, 1] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color02_G"));
                    m_setting.SeparateColor[1, 2] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color02_B"));
                    m_setting.SeparateColor[2, 0] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color03_R"));
                    m_setting.SeparateColor[2, 1] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color03_G"));
                    m_setting.SeparateColor[2, 2] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color03_B"));
                    m_setting.SeparateColor[3, 0] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color04_R"));
                    m_setting.SeparateColor[3, 1] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color04_G"));
                    m_setting.SeparateColor[3, 2] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color04_B"));
                    m_setting.SeparateColor[4, 0] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color05_R"));
                    m_setting.SeparateColor[4, 1] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color05_G"));
                    m_setting.SeparateColor[4, 2] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color05_B"));
                    m_setting.SeparateColor[5, 0] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color06_R"));
                    m_setting.SeparateColor[5, 1] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color06_G"));
                    m_setting.SeparateColor[5, 2] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color06_B"));
                    m_setting.SeparateColor[6, 0] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color07_R"));
                    m_setting.SeparateColor[6, 1] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color07_G"));
                    m_setting.SeparateColor[6, 2] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color07_B"));

                    // The Wave R editor's flag covers only the colour restore here. It is lowered
                    // before the pattern, brightness and speed buttons are set.
                    ucColorR_Wave.bDoNotTriggerTextChange = true;
                    // Unlike Breathing, this tests RandColor for 0 explicitly. A stored value such
                    // as 2 checks neither the random nor the single button, but locations, colours
                    // and the pattern are still loaded.
                    if (RandColor == 1)
                    {
                        RbtnRandom_Wave.IsChecked = true;
                    }
                    else if (RandColor == 0)
                    {

                        RbtnSingle_Wave.IsChecked = true; ;
                        // Single mode shows only the first palette row, row 0, in the editors. The
                        // other six rows stay in m_setting only.
                        ucColorR_Wave.setValue(Convert.ToInt32(m_setting.SeparateColor[0, 0]));
                        ucColorG_Wave.setValue(Convert.ToInt32(m_setting.SeparateColor[0, 1]));
                        ucColorB_Wave.setValue(Convert.ToInt32(m_setting.SeparateColor[0, 2]));
                        // The HSL refresh runs only in single mode here. In random mode the Wave
                        // editors are left as they were.
                        SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Wave.tbColor.Text), Convert.ToInt32(ucColorG_Wave.tbColor.Text), Convert.ToInt32(ucColorB_Wave.tbColor.Text));
                        GradientSlider();
                    }
                    ucColorR_Wave.bDoNotTriggerTextChange = false;

                    // The pattern is restored only after all seven locations and colours are in
                    // m_setting, and it receives the effect index, 3 in this case.
                    ColorPattern_LoadProfile(cbEffect.SelectedIndex, iLoadProfile_PatternCount, iLoadProfile_PatternIndex);

                    // Brightness maps the five Lightness values onto the Wave buttons.
                    if (Lightness == 0)
                    {
                        RBtnWaveBrightness_0.IsChecked = true;
                    }

                    if (Lightness == 25)
                    {
                        RBtnWaveBrightness_25.IsChecked = true;
                    }

                    if (Lightness == 50)
                    {
                        RBtnWaveBrightness_50.IsChecked = true;
                    }

                    if (Lightness == 75)
                    {
                        RBtnWaveBrightness_75.IsChecked = true;
                    }

                    if (Lightness == 100)
                    {
                        RBtnWaveBrightness_100.IsChecked = true;
                    }

                    // Wave speeds map 15 to slow, 10 to medium and 5 to fast.
                    if (Speed == 15)
                    {
                        RbtnSpeedSlow_Wave.IsChecked = true;
                    }

                    if (Speed == 10)
                    {
                        RbtnSpeedMedium_Wave.IsChecked = true;
                    }

                    if (Speed == 5)
                    {
                        RbtnSpeedFast_Wave.IsChecked = true;
                    }

                    // Wave maps all nine directions: 0 right, 1 Dr, 2 down, 3 Dl, 4 left, 5 Ul, 6
                    // up, 7 Ur and 8 split. Each value checks exactly one button.
                    if (Direction == 6)
                    {
                        RbtnDiractionUp_Wave.IsChecked = true;
                    }

                    if (Direction == 2)
                    {
                        RbtnDiractionDown_Wave.IsChecked = true;
                    }

                    if (Direction == 0)
                    {
                        RbtnDiractionRight_Wave.IsChecked = true;
                    }

                    if (Direction == 4)
                    {
                        RbtnDiractionLeft_Wave.IsChecked = true;
                    }

                    if (Direction == 3)
                    {
                        RbtnDiractionDl_Wave.IsChecked = true;
                    }

                    if (Direction == 1)
                    {
                        RbtnDiractionDr_Wave.IsChecked = true;
                    }

                    if (Direction == 7)
                    {
                        RbtnDiractionUr_Wave.IsChecked = true;
                    }

                    if (Direction == 5)
                    {
                        RbtnDiractionUl_Wave.IsChecked = true;
                    }

                    if (Direction == 8)
                    {
                        RbtnDiractionSplit_Wave.IsChecked = true;
                    }

                    // Wave widths map 0 to narrow, 1 to medium and 2 to RbtnWidthWidth_Wave. Any
                    // other width checks nothing.
                    if (Width == 0)
                    {
                        RbtnWidthNarrow_Wave.IsChecked = true;
                    }

                    if (Width == 1)
                    {
                        RbtnWidthMedium_Wave.IsChecked = true;
                    }

                    if (Width == 2)
                    {
                        RbtnWidthWidth_Wave.IsChecked = true;
                    }
                    break;
                #endregion

                #region Ripple
                // Ripple loads the same shared pattern fields, locations and palette as Wave, with
                // the same random and single handling. It has no direction group.
                case 4:
                    // The same "SeparateLocation" keys as Wave overwrite the shared fields, so
                    // whichever effect loads last decides what they hold.
                    iLoadProfile_PatternCount = System.Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateCount"));
                    iLoadProfile_PatternIndex = System.Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "PatternIndex"));

                    // Seven locations again fill m_setting.SeparateLocation at indices 0 to 6.
                    m_setting.SeparateLocation[0] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation1"));
                    m_setting.SeparateLocation[1] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation2"));
                    m_setting.SeparateLocation[2] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation3"));
                    m_setting.SeparateLocation[3] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation4"));
                    m_setting.SeparateLocation[4] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation5"));
                    m_setting.SeparateLocation[5] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation6"));
                    m_setting.SeparateLocation[6] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation7"));

                    // The palette comes from the same "Wave&Ripple" keys as the Wave case and
                    // fills the same SeparateColor rows.
                    m_setting.SeparateColor[0, 0] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color01_R"));
                    m_setting.SeparateColor[0, 1] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color01_G"));
                    m_setting.SeparateColor[0, 2] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color01_B"));
                    m_setting.SeparateColor[1, 0] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color02_R"));
                    m_setting.SeparateColor[1, 1] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color02_G"));
                    m_setting.SeparateColor[1, 2] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color02_B"));
                    m_setting.SeparateColor[2, 0] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color03_R"));
                    m_setting.SeparateColor[2, 1] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color03_G"));
                    m_setting.SeparateColor[2, 2] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color03_B"));
                    m_setting.SeparateColor[3, 0] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color04_R"));
                    m_setting.SeparateColor[3, 1] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color04_G"));
                    m_setting.SeparateColor[3, 2] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color04_B"));
                    m_setting.SeparateColor[4, 0] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color05_R"));
                    m_setting.SeparateColor[4, 1] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color05_G"));
                    m_setting.SeparateColor[4, 2] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color05_B"));
                    m_setting.SeparateColor[5, 0] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color06_R"));
                    m_setting.SeparateColor[5, 1] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color06_G"));
                    m_setting.SeparateColor[5, 2] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color06_B"));
                    m_setting.SeparateColor[6, 0] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color07_R"));
                    m_setting.SeparateColor[6, 1] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color07_G"));
                    m_setting.SeparateColor[6, 2] = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color07_B"));

                    // Only the Ripple R editor's flag is raised, and only around the colour
                    // restore.
                    ucColorR_Ripple.bDoNotTriggerTextChange = true;
                    // As with Wave, RandColor 1 selects random and 0 selects single. Any other
                    // value selects neither, while the pattern below still loads.
                    if (RandColor == 1)
                    {
                        RbtnRandom_Ripple.IsChecked = true;
                    }
                    else if (RandColor == 0)
                    {

                        RbtnSingle_Ripple.IsChecked = true; ;
                        // Single mode shows palette row 0 in the Ripple editors.
                        ucColorR_Ripple.setValue(Convert.ToInt32(m_setting.SeparateColor[0, 0]));
                        ucColorG_Ripple.setValue(Convert.ToInt32(m_setting.SeparateColor[0, 1]));
                        ucColorB_Ripple.setValue(Convert.ToInt32(m_setting.SeparateColor[0, 2]));
                        SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Ripple.tbColor.Text), Convert.ToInt32(ucColorG_Ripple.tbColor.Text), Convert.ToInt32(ucColorB_Ripple.tbColor.Text));
                        GradientSlider();
                    }
                    ucColorR_Ripple.bDoNotTriggerTextChange = false;

                    // The pattern is restored with effect index 4, after m_setting holds the
                    // locations and colours.
                    ColorPattern_LoadProfile(cbEffect.SelectedIndex, iLoadProfile_PatternCount, iLoadProfile_PatternIndex);

                    // Brightness maps onto the Ripple buttons using the same five values.
                    if (Lightness == 0)
                    {
                        RBtnRippleBrightness_0.IsChecked = true;
                    }

                    if (Lightness == 25)
                    {
                        RBtnRippleBrightness_25.IsChecked = true;
                    }

                    if (Lightness == 50)
                    {
                        RBtnRippleBrightness_50.IsChecked = true;
                    }

                    if (Lightness == 75)
                    {
                        RBtnRippleBrightness_75.IsChecked = true;
                    }

                    if (Lightness == 100)
                    {
                        RBtnRippleBrightness_100.IsChecked = true;
                    }


                    // Ripple speeds map 9 to slow, 6 to medium and 3 to fast.
                    if (Speed == 9)
                    {
                        RbtnSpeedSlow_Ripple.IsChecked = true;
                    }

                    if (Speed == 6)
                    {
                        RbtnSpeedMedium_Ripple.IsChecked = true;
                    }

                    if (Speed == 3)
                    {
                        RbtnSpeedFast_Ripple.IsChecked = true;
                    }

                    // Ripple widths use the same 0, 1 and 2 mapping as Wave.
                    if (Width == 0)
                    {
                        RbtnWidthNarrow_Ripple.IsChecked = true;
                    }

                    if (Width == 1)
                    {
                        RbtnWidthMedium_Ripple.IsChecked = true;
                    }

                    if (Width == 2)
                    {
                        RbtnWidthWidth_Ripple.IsChecked = true;
                    }
                    break;
                #endregion

                #region Reactive
                // Reactive follows the Breathing pattern exactly: random when RandColor is 1,
                // single when Single is 1, double-colour otherwise. It reads everything from its
                // own "Reactive" section.
                case 5:
                    int reSingle, reColorR, reColorG, reColorB;
                    int reColor1_R, reColor1_G, reColor1_B;
                    int reColor2_R, reColor2_G, reColor2_B;
                    // All ten values are read and converted before the mode is chosen.
                    reSingle = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Reactive", "Single"));
                    reColorR = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Reactive", "colorR"));
                    reColorG = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Reactive", "colorG"));
                    reColorB = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Reactive", "colorB"));
                    reColor1_R = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Reactive", "Color_Double01_R"));
                    reColor1_G = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Reactive", "Color_Double01_G"));
                    reColor1_B = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Reactive", "Color_Double01_B"));
                    reColor2_R = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Reactive", "Color_Double02_R"));
                    reColor2_G = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Reactive", "Color_Double02_G"));
                    reColor2_B = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Reactive", "Color_Double02_B"));
                    // As elsewhere, only the R editor carries the suppression flag during the
                    // restore.
                    ucColorR_Reactive.bDoNotTriggerTextChange = true;

                    // RandColor 1 takes precedence over the Reactive Single flag. No colours are
                    // applied and the profile is not rewritten.
                    if (RandColor == 1)
                    {
                        RbtnRandom_Reactive.IsChecked = true;
                    }
                    else if (reSingle == 1)
                    {

                        RbtnSingle_Reactive.IsChecked = true;
                        // Single mode fills the editors and m_setting.ReactiveColor_Single at
                        // indices 0, 1 and 2 with R, G and B.
                        ucColorR_Reactive.setValue(reColorR);
                        ucColorG_Reactive.setValue(reColorG);
                        ucColorB_Reactive.setValue(reColorB);
                        m_setting.ReactiveColor_Single[0] = reColorR;
                        m_setting.ReactiveColor_Single[1] = reColorG;
                        m_setting.ReactiveColor_Single[2] = reColorB;
                        // Each channel must be within 0–255 for Convert.ToByte.
                        RbtnSingleColor_Reactive.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(reColorR), Convert.ToByte(reColorG), Convert.ToByte(reColorB)));
                        // Loading in single mode resets both stored Reactive double colours to
                        // 255,0,0 and 255,0,255.
                        IniHelper.getInstance().setProfile("Reactive", "Color_Double01_R", Convert.ToString(255));
                        IniHelper.getInstance().setProfile("Reactive", "Color_Double01_G", Convert.ToString(0));
                        IniHelper.getInstance().setProfile("Reactive", "Color_Double01_B", Convert.ToString(0));
                        IniHelper.getInstance().setProfile("Reactive", "Color_Double02_R", Convert.ToString(255));
                        IniHelper.getInstance().setProfile("Reactive", "Color_Double02_G", Convert.ToString(0));
                        IniHelper.getInstance().setProfile("Reactive", "Color_Double02_B", Convert.ToString(255));
                    }
                    else
                    {
                        // Double mode checks the mode button and colour 1's button, so the editors
                        // hold colour 1.
                        RbtnDouble_Reactive.IsChecked = true;
                        RbtnDoubleColor01_Reactive.IsChecked = true;
                        ucColorR_Reactive.setValue(reColor1_R);
                        ucColorG_Reactive.setValue(reColor1_G);
                        ucColorB_Reactive.setValue(reColor1_B);
                        // The explicit text writes give SetHSLParamsFromRGB colour 1 to read.
                        ucColorR_Reactive.tbColor.Text = Convert.ToString(reColor1_R);
                        ucColorG_Reactive.tbColor.Text = Convert.ToString(reColor1_G);
                        ucColorB_Reactive.tbColor.Text = Convert.ToString(reColor1_B);
                        // Both colours are copied into m_setting, while only colour 1 is shown in
                        // the editors.
                        m_setting.ReactiveColor_Double01[0] = reColor1_R;
                        m_setting.ReactiveColor_Double01[1] = reColor1_G;
                        m_setting.ReactiveColor_Double01[2] = reColor1_B;
                        m_setting.ReactiveColor_Double02[0] = reColor2_R;
                        m_setting.ReactiveColor_Double02[1] = reColor2_G;
                        m_setting.ReactiveColor_Double02[2] = reColor2_B;
                        // Both double-colour swatches are painted, so all six channels must pass
                        // Convert.ToByte.
                        RbtnDoubleColor01_Reactive.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(reColor1_R), Convert.ToByte(reColor1_G), Convert.ToByte(reColor1_B)));
                        RbtnDoubleColor02_Reactive.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(reColor2_R), Convert.ToByte(reColor2_G), Convert.ToByte(reColor2_B)));
                        // Loading in double mode resets the stored Reactive single colour to
                        // 255,0,0.
                        IniHelper.getInstance().setProfile("Reactive", "colorR", Convert.ToString(255));
                        IniHelper.getInstance().setProfile("Reactive", "colorG", Convert.ToString(0));
                        IniHelper.getInstance().setProfile("Reactive", "colorB", Convert.ToString(0));
                    }

                    // In random mode this reads whatever the Reactive text boxes held before the
                    // load.
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Reactive.tbColor.Text), Convert.ToInt32(ucColorG_Reactive.tbColor.Text), Convert.ToInt32(ucColorB_Reactive.tbColor.Text));
                    GradientSlider();
                    ucColorR_Reactive.bDoNotTriggerTextChange = false;

                    // Reactive brightness uses the same five-value mapping.
                    if (Lightness == 0)
                    {
                        RBtnReactiveBrightness_0.IsChecked = true;
                    }

                    if (Lightness == 25)
                    {
                        RBtnReactiveBrightness_25.IsChecked = true;
                    }

                    if (Lightness == 50)
                    {
                        RBtnReactiveBrightness_50.IsChecked = true;
                    }

                    if (Lightness == 75)
                    {
                        RBtnReactiveBrightness_75.IsChecked = true;
                    }

                    if (Lightness == 100)
                    {
                        RBtnReactiveBrightness_100.IsChecked = true;
                    }

                    // Reactive speeds map 14 to long, 9 to medium and 5 to short.
                    if (Speed == 14)
                    {
                        RbtnSpeedLong_DURATION_Reactive.IsChecked = true;
                    }

                    if (Speed == 9)
                    {
                        RbtnSpeedMedium_DURATION_Reactive.IsChecked = true;
                    }

                    if (Speed == 5)
                    {
                        RbtnSpeedShort_DURATION_Reactive.IsChecked = true;
                    }
                    break;
                #endregion

                #region StarryNight
                // StarryNight restores two independent groups. The sky is either off or one
                // background colour. The stars use the random, single or double modes seen in
                // Breathing.
                case 6:
                    int snOff, snBackground_R, snBackground_G, snBackground_B;
                    int snSingle, snColorR, snColorG, snColorB;
                    int snColor1_R, snColor1_G, snColor1_B;
                    int snColor2_R, snColor2_G, snColor2_B;
                    // The Off flag and background channels are read even when the sky turns out to
                    // be off.
                    snOff = System.Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "Off"));
                    snBackground_R = System.Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "BackgroundR"));
                    snBackground_G = System.Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "BackgroundG"));
                    snBackground_B = System.Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "BackgroundB"));
                    snSingle = System.Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "Single"));
                    snColorR = System.Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "colorR"));
                    snColorG = System.Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "colorG"));
                    snColorB = System.Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "colorB"));
                    snColor1_R = System.Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "Color_Double01_R"));
                    snColor1_G = System.Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "Color_Double01_G"));
                    snColor1_B = System.Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "Color_Double01_B"));
                    snColor2_R = System.Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "Color_Double02_R"));
                    snColor2_G = System.Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "Color_Double02_G"));
                    snColor2_B = System.Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "Color_Double02_B"));
                    // The StarryNight R editor's flag covers the star colour restore, up to the
                    // gradient refresh.
                    ucColorR_StarryNight.bDoNotTriggerTextChange = true;

                    // Off 1 checks only the off button and leaves m_setting.StarryNight_Sky and
                    // the sky swatch as they were. Any other value applies the stored background.
                    if (snOff == 1)
                    {
                        RbtnOff_SkyStarryNight.IsChecked = true;
                    }
                    else
                    {
                        RbtnSingle_SkyStarryNight.IsChecked = true;
                        // The background goes into m_setting.StarryNight_Sky at indices 0, 1 and
                        // 2. It is never put into the editors, which are reserved for the star
                        // colour.
                        m_setting.StarryNight_Sky[0] = snBackground_R;
                        m_setting.StarryNight_Sky[1] = snBackground_G;
                        m_setting.StarryNight_Sky[2] = snBackground_B;
                        // The background swatch is painted through Convert.ToByte, so background
                        // channels must be within 0–255.
                        RbtnSingleColor_StarsStarryNight_Sky.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(snBackground_R), Convert.ToByte(snBackground_G), Convert.ToByte(snBackground_B)));
                    }

                    // The star decision does not depend on the sky decision. For example, Off 1,
                    // RandColor 0 and Single 1 give an off sky with a single star colour.
                    if (RandColor == 1)
                    {
                        RbtnRandom_StarStarryNight.IsChecked = true;
                    }
                    else if (snSingle == 1)
                    {
                        // The same button is both checked and painted here. Breathing and Reactive
                        // use separate controls for the mode choice and the swatch.
                        RbtnSingleColor_StarsStarryNight_Stars.IsChecked = true;
                        ucColorR_StarryNight.setValue(snColorR);
                        ucColorG_StarryNight.setValue(snColorG);
                        ucColorB_StarryNight.setValue(snColorB);
                        // The star colour goes into m_setting.StarryNight_Stars_Single at indices
                        // 0, 1 and 2.
                        m_setting.StarryNight_Stars_Single[0] = snColorR;
                        m_setting.StarryNight_Stars_Single[1] = snColorG;
                        m_setting.StarryNight_Stars_Single[2] = snColorB;
                        RbtnSingleColor_StarsStarryNight_Stars.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(snColorR), Convert.ToByte(snColorG), Convert.ToByte(snColorB)));
                        // Loading in single mode resets both stored StarryNight double colours to
                        // 255,0,0 and 255,0,255.
                        IniHelper.getInstance().setProfile("StarryNight", "Color_Double01_R", Convert.ToString(255));
                        IniHelper.getInstance().setProfile("StarryNight", "Color_Double01_G", Convert.ToString(0));
                        IniHelper.getInstance().setProfile("StarryNight", "Color_Double01_B", Convert.ToString(0));
                        IniHelper.getInstance().setProfile("StarryNight", "Color_Double02_R", Convert.ToString(255));
                        IniHelper.getInstance().setProfile("StarryNight", "Color_Double02_G", Convert.ToString(0));
                        IniHelper.getInstance().setProfile("StarryNight", "Color_Double02_B", Convert.ToString(255));

                    }
                    else
                    {
                        // Double mode selects colour 1 for editing, as in Breathing.
                        RbtnDouble_StarsStarryNight.IsChecked = true;
                        RbtnDoubleColor01_StarsStarryNight.IsChecked = true;
                        ucColorR_StarryNight.setValue(snColor1_R);
                        ucColorG_StarryNight.setValue(snColor1_G);
                        ucColorB_StarryNight.setValue(snColor1_B);
                        // The direct text writes give the HSL step colour 1.
                        ucColorR_StarryNight.tbColor.Text = Convert.ToString(snColor1_R);
                        ucColorG_StarryNight.tbColor.Text = Convert.ToString(snColor1_G);
                        ucColorB_StarryNight.tbColor.Text = Convert.ToString(snColor1_B);
                        // Both star colours are copied to m_setting, and only colour 1 appears in
                        // the editors.
                        m_setting.StarryNight_Stars_Double01[0] = snColor1_R;
                        m_setting.StarryNight_Stars_Double01[1] = snColor1_G;
                        m_setting.StarryNight_Stars_Double01[2] = snColor1_B;
                        m_setting.StarryNight_Stars_Double02[0] = snColor2_R;
                        m_setting.StarryNight_Stars_Double02[1] = snColor2_G;
                        m_setting.StarryNight_Stars_Double02[2] = snColor2_B;
                        RbtnDoubleColor01_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(snColor1_R), Convert.ToByte(snColor1_G), Convert.ToByte(snColor1_B)));
                        RbtnDoubleColor02_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(snColor2_R), Convert.ToByte(snColor2_G), Convert.ToByte(snColor2_B)));
                        // Loading in double mode resets the stored StarryNight single colour to
                        // 255,0,0.
                        IniHelper.getInstance().setProfile("StarryNight", "colorR", Convert.ToString(255));
                        IniHelper.getInstance().setProfile("StarryNight", "colorG", Convert.ToString(0));
                        IniHelper.getInstance().setProfile("StarryNight", "colorB", Convert.ToString(0));

                    }

                    // The HSL step reads the star editors only. The sky background never feeds it.
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_StarryNight.tbColor.Text), Convert.ToInt32(ucColorG_StarryNight.tbColor.Text), Convert.ToInt32(ucColorB_StarryNight.tbColor.Text));
                    GradientSlider();
                    ucColorR_StarryNight.bDoNotTriggerTextChange = false;

                    // StarryNight brightness uses the same five-value mapping.
                    if (Lightness == 0)
                    {
                        RBtnStarryNightBrightness_0.IsChecked = true;
                    }

                    if (Lightness == 25)
                    {
                        RBtnStarryNightBrightness_25.IsChecked = true;
                    }

                    if (Lightness == 50)
                    {
                        RBtnStarryNightBrightness_50.IsChecked = true;
                    }

                    if (Lightness == 75)
                    {
                        RBtnStarryNightBrightness_75.IsChecked = true;
                    }

                    if (Lightness == 100)
                    {
                        RBtnStarryNightBrightness_100.IsChecked = true;
                    }

                    // StarryNight speeds map 8 to long, 5 to medium and 2 to short.
                    if (Speed == 8)
                    {
                        RbtnSpeedLong_DURATION_StarryNight.IsChecked = true;
                    }

                    if (Speed == 5)
                    {
                       RbtnSpeedMedium_DURATION_StarryNight.IsChecked = true;
                    }

                    if (Speed == 2)
                    {
                        RbtnSpeedShort_DURATION_StarryNight.IsChecked = true;
                    }
                    break;
                #endregion

                #region Quicksand
                // Quicksand has six fixed colours and no Single flag. The choice is only random or
                // the stored set of six.
                case 7:
                    int qdColor1_R, qdColor1_G, qdColor1_B;
                    int qdColor2_R, qdColor2_G, qdColor2_B;
                    int qdColor3_R, qdColor3_G, qdColor3_B;
                    int qdColor4_R, qdColor4_G, qdColor4_B;
                    int qdColor5_R, qdColor5_G, qdColor5_B;
                    int qdColor6_R, qdColor6_G, qdColor6_B;
                    // All eighteen channels are read before the mode test, so malformed text in
                    // any of them throws even in random mode.
                    qdColor1_R = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor01_R"));
                    qdColor1_G = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor01_G"));
                    qdColor1_B = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor01_B"));
                    qdColor2_R = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor02_R"));
                    qdColor2_G = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor02_G"));
                    qdColor2_B = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor02_B"));
                    qdColor3_R = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor03_R"));
                    qdColor3_G = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor03_G"));
                    qdColor3_B = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor03_B"));
                    qdColor4_R = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor04_R"));
                    qdColor4_G = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor04_G"));
                    qdColor4_B = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor04_B"));
                    qdColor5_R = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor05_R"));
                    qdColor5_G = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor05_G"));
                    qdColor5_B = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor05_B"));
                    qdColor6_R = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor06_R"));
                    qdColor6_G = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor06_G"));
                    qdColor6_B = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor06_B"));

                    // The flag is raised even though no Quicksand editor receives a value in this
                    // case.
                    ucColorR_Quicksand.bDoNotTriggerTextChange = true;

                    // Any RandColor other than 1 takes the stored-colour branch. Unlike Wave and
                    // Ripple, there is no explicit test for 0.
                    if (RandColor == 1)
                    {
                        RbtnRandom_Quicksand.IsChecked = true;
                    }
                    else
                    {
                        // The non-random branch checks the button named RbtnSingle_Quicksand, but
                        // it applies all six colours.
                        RbtnSingle_Quicksand.IsChecked = true;
                        // The six colours fill m_setting.QuicksandColor01 to QuicksandColor06,
                        // each as R, G and B at indices 0, 1 and 2.
                        m_setting.QuicksandColor01[0] = qdColor1_R;
                        m_setting.QuicksandColor01[1] = qdColor1_G;
                        m_setting.QuicksandColor01[2] = qdColor1_B;
                        m_setting.QuicksandColor02[0] = qdColor2_R;
                        m_setting.QuicksandColor02[1] = qdColor2_G;
                        m_setting.QuicksandColor02[2] = qdColor2_B;
                        m_setting.QuicksandColor03[0] = qdColor3_R;
                        m_setting.QuicksandColor03[1] = qdColor3_G;
                        m_setting.QuicksandColor03[2] = qdColor3_B;
                        m_setting.QuicksandColor04[0] = qdColor4_R;
                        m_setting.QuicksandColor04[1] = qdColor4_G;
                        m_setting.QuicksandColor04[2] = qdColor4_B;
                        m_setting.QuicksandColor05[0] = qdColor5_R;
                        m_setting.QuicksandColor05[1] = qdColor5_G;
                        m_setting.QuicksandColor05[2] = qdColor5_B;
                        m_setting.QuicksandColor06[0] = qdColor6_R;
                        m_setting.QuicksandColor06[1] = qdColor6_G;
                        m_setting.QuicksandColor06[2] = qdColor6_B;
                        // Six swatches are painted through Convert.ToByte, so all eighteen
                        // channels must be within 0–255.
                        RbtnQuicksand_Color1.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(qdColor1_R), Convert.ToByte(qdColor1_G), Convert.ToByte(qdColor1_B)));
                        RbtnQuicksand_Color2.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(qdColor2_R), Convert.ToByte(qdColor2_G), Convert.ToByte(qdColor2_B)));
                        RbtnQuicksand_Color3.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(qdColor3_R), Convert.ToByte(qdColor3_G), Convert.ToByte(qdColor3_B)));
                        RbtnQuicksand_Color4.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(qdColor4_R), Convert.ToByte(qdColor4_G), Convert.ToByte(qdColor4_B)));
                        RbtnQuicksand_Color5.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(qdColor5_R), Convert.ToByte(qdColor5_G), Convert.ToByte(qdColor5_B)));
                        RbtnQuicksand_Color6.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(qdColor6_R), Convert.ToByte(qdColor6_G), Convert.ToByte(qdColor6_B)));
                    }

                    // This case writes nothing to the Quicksand editors, so the HSL values come
                    // from whatever those text boxes already held.
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Quicksand.tbColor.Text), Convert.ToInt32(ucColorG_Quicksand.tbColor.Text), Convert.ToInt32(ucColorB_Quicksand.tbColor.Text));
                    GradientSlider();
                    ucColorR_Quicksand.bDoNotTriggerTextChange = false;

                    // Quicksand brightness uses the same five-value mapping.
                    if (Lightness == 0)
                    {
                        RBtnQuicksandBrightness_0.IsChecked = true;
                    }

                    if (Lightness == 25)
                    {
                        RBtnQuicksandBrightness_25.IsChecked = true;
                    }

                    if (Lightness == 50)
                    {
                        RBtnQuicksandBrightness_50.IsChecked = true;
                    }

                    if (Lightness == 75)
                    {
                        RBtnQuicksandBrightness_75.IsChecked = true;
                    }

                    if (Lightness == 100)
                    {
                        RBtnQuicksandBrightness_100.IsChecked = true;
                    }

                    // Quicksand speeds map 11 to slow, 7 to medium and 5 to fast.
                    if (Speed == 11)
                    {
                        RbtnSpeedSlow_Quicksand.IsChecked = true;
                    }

                    if (Speed == 7)
                    {
                        RbtnSpeedMedium_Quicksand.IsChecked = true;
                    }

                    if (Speed == 5)
                    {
                        RbtnSpeedFast_Quicksand.IsChecked = true;
                    }


                    // Quicksand maps only 6 to up and 2 to down. A direction such as 0, which
                    // means right for Wave, checks nothing here.
                    if (Direction == 6)
                    {
                        RbtnDiractionUp_Quicksand.IsChecked = true;
                    }

                    if (Direction == 2)
                    {
                        RbtnDiractionDown_Quicksand.IsChecked = true;
                    }

                    break;
                #endregion

                #region Current
                // Current has the same structure as StarryNight: an off-or-single background, then
                // random, single or double colours. It reads everything from the "Current"
                // section.
                case 8:
                    int cOff, cBackground_R, cBackground_G, cBackground_B;
                    int cSingle, cColorR, cColorG, cColorB;
                    int cColor1_R, cColor1_G, cColor1_B;
                    int cColor2_R, cColor2_G, cColor2_B;
                    // All fourteen values are read before either decision is made.
                    cOff = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "Off"));
                    cBackground_R = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "BackgroundR"));
                    cBackground_G = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "BackgroundG"));
                    cBackground_B = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "BackgroundB"));
                    cSingle = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "Single"));
                    cColorR = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "colorR"));
                    cColorG = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "colorG"));
                    cColorB = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "colorB"));
                    cColor1_R = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "Color_Double01_R"));
                    cColor1_G = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "Color_Double01_G"));
                    cColor1_B = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "Color_Double01_B"));
                    cColor2_R = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "Color_Double02_R"));
                    cColor2_G = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "Color_Double02_G"));
                    cColor2_B = System.Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "Color_Double02_B"));
                    // The Current R editor's flag covers the colour restore.
                    ucColorR_Current.bDoNotTriggerTextChange = true;

                    // Off 1 leaves m_setting.Current_Sky and its swatch unchanged. Otherwise the
                    // background is copied there and painted.
                    if (cOff == 1)
                    {
                        RbtnOff_SkyCurrent.IsChecked = true;
                    }
                    else
                    {
                        RbtnSingle_SkyCurrent.IsChecked = true;
                        m_setting.Current_Sky[0] = cBackground_R;
                        m_setting.Current_Sky[1] = cBackground_G;
                        m_setting.Current_Sky[2] = cBackground_B;
                        // Background channels must be within 0–255 for Convert.ToByte.
                        RbtnSingleColor_StarsCurrent_Sky.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(cBackground_R), Convert.ToByte(cBackground_G), Convert.ToByte(cBackground_B)));
                    }

                    // The colour decision does not depend on the Off flag above, and RandColor 1
                    // wins over Single.
                    if (RandColor == 1)
                    {
                        RbtnRandom_StarCurrent.IsChecked = true;
                    }
                    else if (cSingle == 1)
                    {
                        // Single mode checks and paints the same button, then fills the editors
                        // and m_setting.Current_Stars_Single.
                        RbtnSingleColor_StarsCurrent_Stars.IsChecked = true;
                        ucColorR_Current.setValue(cColorR);
                        ucColorG_Current.setValue(cColorG);
                        ucColorB_Current.setValue(cColorB);
                        m_setting.Current_Stars_Single[0] = cColorR;
                        m_setting.Current_Stars_Single[1]=cColorG;
                        m_setting.Current_Stars_Single[2] = cColorB;
                        RbtnSingleColor_StarsCurrent_Stars.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(cColorR), Convert.ToByte(cColorG), Convert.ToByte(cColorB)));
                        // Loading in single mode resets both stored Current double colours to
                        // 255,0,0 and 255,0,255.
                        IniHelper.getInstance().setProfile("Current", "Color_Double01_R", Convert.ToString(255));
                        IniHelper.getInstance().setProfile("Current", "Color_Double01_G", Convert.ToString(0));
                        IniHelper.getInstance().setProfile("Current", "Color_Double01_B", Convert.ToString(0));
                        IniHelper.getInstance().setProfile("Current", "Color_Double02_R", Convert.ToString(255));
                        IniHelper.getInstance().setProfile("Current", "Color_Double02_G", Convert.ToString(0));
                        IniHelper.getInstance().setProfile("Current", "Color_Double02_B", Convert.ToString(255));

                    }
                    else
                    {
                        // Double mode selects colour 1 for editing.
                        RbtnDouble_StarsCurrent.IsChecked = true;
                        RbtnDoubleColor01_StarsCurrent.IsChecked = true;
                        ucColorR_Current.setValue(cColor1_R);
                        ucColorG_Current.setValue(cColor1_G);
                        ucColorB_Current.setValue(cColor1_B);
                        // The direct text writes give the HSL step colour 1.
                        ucColorR_Current.tbColor.Text = Convert.ToString(cColor1_R);
                        ucColorG_Current.tbColor.Text = Convert.ToString(cColor1_G);
                        ucColorB_Current.tbColor.Text = Convert.ToString(cColor1_B);
                        // Both colours are copied into m_setting, and only colour 1 appears in the
                        // editors.
                        m_setting.Current_Stars_Double01[0] = cColor1_R;
                        m_setting.Current_Stars_Double01[1] = cColor1_G;
                        m_setting.Current_Stars_Double01[2] = cColor1_B;
                        m_setting.Current_Stars_Double02[0] = cColor2_R;
                        m_setting.Current_Stars_Double02[1] = cColor2_G;
                        m_setting.Current_Stars_Double02[2] = cColor2_B;
                        RbtnDoubleColor01_StarsCurrent.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(cColor1_R), Convert.ToByte(cColor1_G), Convert.ToByte(cColor1_B)));
                        RbtnDoubleColor02_StarsCurrent.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(cColor2_R), Convert.ToByte(cColor2_G), Convert.ToByte(cColor2_B)));
                        // Loading in double mode resets the stored Current single colour to
                        // 255,0,0.
                        IniHelper.getInstance().setProfile("Current", "colorR", Convert.ToString(255));
                        IniHelper.getInstance().setProfile("Current", "colorG", Convert.ToString(0));
                        IniHelper.getInstance().setProfile("Current", "colorB", Convert.ToString(0));

                    }

                    // In random mode this reads the Current editors as they were before the load.
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Current.tbColor.Text), Convert.ToInt32(ucColorG_Current.tbColor.Text), Convert.ToInt32(ucColorB_Current.tbColor.Text));
                    GradientSlider();
                    ucColorR_Current.bDoNotTriggerTextChange = false;

                    // Current brightness uses the same five-value mapping.
                    if (Lightness == 0)
                    {
                        RBtnCurrentBrightness_0.IsChecked = true;
                    }

                    if (Lightness == 25)
                    {
                        RBtnCurrentBrightness_25.IsChecked = true;
                    }

                    if (Lightness == 50)
                    {
                        RBtnCurrentBrightness_50.IsChecked = true;
                    }

                    if (Lightness == 75)
                    {
                        RBtnCurrentBrightness_75.IsChecked = true;
                    }

                    if (Lightness == 100)
                    {
                        RBtnCurrentBrightness_100.IsChecked = true;
                    }

                    // Current speeds map 15 to long, 11 to medium and 7 to short.
                    if (Speed == 15)
                    {
                        RbtnSpeedLong_DURATION_Current.IsChecked = true;
                    }

                    if (Speed == 11)
                    {
                        RbtnSpeedMedium_DURATION_Current.IsChecked = true;
                    }

                    if (Speed == 7)
                    {
                        RbtnSpeedShort_DURATION_Current.IsChecked = true;
                    }
                    break;
                #endregion

                #region Raindrop
                // Raindrop repeats the StarryNight structure, reading from the "RainDrop" section:
                // an off-or-single background, then random, single or double colours.
                case 9:
                    int rOff, rBackground_R, rBackground_G, rBackground_B;
                    int rSingle, rColorR, rColorG, rColorB;
                    int rColor1_R, rColor1_G, rColor1_B;
                    int rColor2_R, rColor2_G, rColor2_B;
                    // All fourteen values are read before the off and colour decisions.
                    rOff = System.Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "Off"));
                    rBackground_R = System.Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "BackgroundR"));
                    rBackground_G = System.Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "BackgroundG"));
                    rBackground_B = System.Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "BackgroundB"));
                    rSingle = System.Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "Single"));
                    rColorR = System.Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "colorR"));
                    rColorG = System.Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "colorG"));
                    rColorB = System.Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "colorB"));
                    rColor1_R = System.Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "Color_Double01_R"));
                    rColor1_G = System.Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "Color_Double01_G"));
                    rColor1_B = System.Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "Color_Double01_B"));
                    rColor2_R = System.Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "Color_Double02_R"));
                    rColor2_G = System.Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "Color_Double02_G"));
                    rColor2_B = System.Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "Color_Double02_B"));
                    // The RainDrop R editor's flag covers the colour restore.
                    ucColorR_RainDrop.bDoNotTriggerTextChange = true;

                    // Off 1 leaves m_setting.RainDrop_Sky and its swatch unchanged. Otherwise the
                    // background is stored and painted.
                    if (rOff == 1)
                    {
                        RbtnOff_SkyRainDrop.IsChecked = true;
                    }
                    else
                    {
                        RbtnSingle_SkyRainDrop.IsChecked = true;
                        m_setting.RainDrop_Sky[0] = rBackground_R;
                        m_setting.RainDrop_Sky[1] = rBackground_G;
                        m_setting.RainDrop_Sky[2] = rBackground_B;
                        // Background channels must be within 0–255 for Convert.ToByte.
                        RbtnSingleColor_StarsRainDrop_Sky.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(rBackground_R), Convert.ToByte(rBackground_G), Convert.ToByte(rBackground_B)));
                    }

                    // RandColor 1 wins over Single, regardless of the Off decision above.
                    if (RandColor == 1)
                    {
                        RbtnRandom_StarRainDrop.IsChecked = true;
                    }
                    else if (rSingle == 1)
                    {
                        // Single mode fills the editors and m_setting.RainDrop_Stars_Single, and
                        // paints the same button it checks.
                        RbtnSingleColor_StarsRainDrop_Stars.IsChecked = true;
                        ucColorR_RainDrop.setValue(rColorR);
                        ucColorG_RainDrop.setValue(rColorG);
                        ucColorB_RainDrop.setValue(rColorB);
                        m_setting.RainDrop_Stars_Single[0] = rColorR;
                        m_setting.RainDrop_Stars_Single[1] = rColorG;
                        m_setting.RainDrop_Stars_Single[2] = rColorB;
                        RbtnSingleColor_StarsRainDrop_Stars.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(rColorR), Convert.ToByte(rColorG), Convert.ToByte(rColorB)));
                        // Loading in single mode resets both stored RainDrop double colours to
                        // 255,0,0 and 255,0,255.
                        IniHelper.getInstance().setProfile("RainDrop", "Color_Double01_R", Convert.ToString(255));
                        IniHelper.getInstance().setProfile("RainDrop", "Color_Double01_G", Convert.ToString(0));
                        IniHelper.getInstance().setProfile("RainDrop", "Color_Double01_B", Convert.ToString(0));
                        IniHelper.getInstance().setProfile("RainDrop", "Color_Double02_R", Convert.ToString(255));
                        IniHelper.getInstance().setProfile("RainDrop", "Color_Double02_G", Convert.ToString(0));
                        IniHelper.getInstance().setProfile("RainDrop", "Color_Double02_B", Convert.ToString(255));

                    }
                    else
                    {
                        // Double mode selects colour 1 for editing.
                        RbtnDouble_StarsRainDrop.IsChecked = true;
                        RbtnDoubleColor01_StarsRainDrop.IsChecked = true;
                        ucColorR_RainDrop.setValue(rColor1_R);
                        ucColorG_RainDrop.setValue(rColor1_G);
                        ucColorB_RainDrop.setValue(rColor1_B);
                        // The direct text writes give the HSL step colour 1.
                        ucColorR_RainDrop.tbColor.Text = Convert.ToString(rColor1_R);
                        ucColorG_RainDrop.tbColor.Text = Convert.ToString(rColor1_G);
                        ucColorB_RainDrop.tbColor.Text = Convert.ToString(rColor1_B);
                        // Both colours are copied into m_setting, and only colour 1 appears in the
                        // editors.
                        m_setting.RainDrop_Stars_Double01[0] = rColor1_R;
                        m_setting.RainDrop_Stars_Double01[1] = rColor1_G;
                        m_setting.RainDrop_Stars_Double01[2] = rColor1_B;
                        m_setting.RainDrop_Stars_Double02[0] = rColor2_R;
                        m_setting.RainDrop_Stars_Double02[1] = rColor2_G;
                        m_setting.RainDrop_Stars_Double02[2] = rColor2_B;
                        RbtnDoubleColor01_StarsRainDrop.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(rColor1_R), Convert.ToByte(rColor1_G), Convert.ToByte(rColor1_B)));
                        RbtnDoubleColor02_StarsRainDrop.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(rColor2_R), Convert.ToByte(rColor2_G), Convert.ToByte(rColor2_B)));
                        // Loading in double mode resets the stored RainDrop single colour to
                        // 255,0,0.
                        IniHelper.getInstance().setProfile("RainDrop", "colorR", Convert.ToString(255));
                        IniHelper.getInstance().setProfile("RainDrop", "colorG", Convert.ToString(0));
                        IniHelper.getInstance().setProfile("RainDrop", "colorB", Convert.ToString(0));

                    }

                    // In random mode this reads the RainDrop editors as they were before the load.
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_RainDrop.tbColor.Text), Convert.ToInt32(ucColorG_RainDrop.tbColor.Text), Convert.ToInt32(ucColorB_RainDrop.tbColor.Text));
                    GradientSlider();
                    ucColorR_RainDrop.bDoNotTriggerTextChange = false;

                    // Raindrop brightness uses the same five-value mapping.
                    if (Lightness == 0)
                    {
                        RBtnRainDropBrightness_0.IsChecked = true;
                    }

                    if (Lightness == 25)
                    {
                        RBtnRainDropBrightness_25.IsChecked = true;
                    }

                    if (Lightness == 50)
                    {
                        RBtnRainDropBrightness_50.IsChecked = true;
                    }

                    if (Lightness == 75)
                    {
                        RBtnRainDropBrightness_75.IsChecked = true;
                    }

                    if (Lightness == 100)
                    {
                        RBtnRainDropBrightness_100.IsChecked = true;
                    }

                    // Raindrop speeds map 13 to long, 9 to medium and 6 to short.
                    if (Speed == 13)
                    {
                        RbtnSpeedLong_DURATION_RainDrop.IsChecked = true;
                    }

                    if (Speed == 9)
                    {
                        RbtnSpeedMedium_DURATION_RainDrop.IsChecked = true;
                    }

                    if (Speed == 6)
                    {
                        RbtnSpeedShort_DURATION_RainDrop.IsChecked = true;
                    }
                    break;
                    #endregion
            }

            // This flag is reached only when nothing above threw. It is also set when the effect
            // index matched no case and no effect was restored.
            m_bLoadProfile = true;

        }

    }
}
