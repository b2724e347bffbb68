/*
 * Restores the Lighting panel from the stored profile. It first reads the shared "Lighting" keys:
 * effect, speed, lightness, random flag, direction and width. It then selects the stored effect in
 * cbEffect and runs the switch case for that effect index, 0 through 9. Each case reads its own
 * INI section, writes the stored RGB into that effect's three ucColor controls while their
 * bDoNotTriggerTextChange flag is raised, copies colours into m_setting, paints swatch brushes and
 * checks the radio buttons whose stored code matches. SetHSLParamsFromRGB and GradientSlider run
 * after the colour writes, and m_bLoadProfile is set last.
 */
#region
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Color = System.Windows.Media.Color;


#endregion

namespace IxdaDex
{
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Takes no arguments and returns nothing. All input comes from
        /// IniHelper.getInstance().getProfile. Output goes to controls, to m_setting, to the class
        /// fields iLoadProfile_PatternCount and iLoadProfile_PatternIndex, and, in the single and
        /// double colour branches, back into the INI through setProfile. Every stored number passes
        /// through Convert.ToInt32, which throws on text that is not an integer, and nothing here
        /// catches it. One bad entry therefore stops the load part way, before m_bLoadProfile is
        /// set, with some controls already changed.
        /// </summary>
        public void LoadProfile()
        {
            // Clearing the selection first means the assignment from the profile further down
            // changes the index even when the stored effect is the one already shown. WPF raises a
            // selection change only when the index actually changes.
            cbEffect.SelectedIndex = -1;

            // m_bColorPicker is raised before LoadDefaultColorPicker runs. The index handed over
            // is the -1 just set, so the call sees no effect selected.
            m_bColorPicker = true;
            LoadDefaultColorPicker(cbEffect.SelectedIndex);

            var DictonaryEffectModeData = new EffectModeData[5];
            for (var i = 0; i < 5; i++) DictonaryEffectModeData[i] = new EffectModeData();

            // These shared values are read once, before the effect is known, and each case reads
            // them through its own code table. Speed 2 checks Long in Breathing but Slow in
            // Ripple, and Speed 4 checks Slow in ColorCycle and Quicksand but Fast in Wave. A
            // value missing from a case's table checks no speed button there.
            var iLoadProfile_Speed = Convert.ToInt32(IniHelper.getInstance().getProfile("Lighting", "Speed"));
            // Every case tests Lightness against exactly 0, 25, 50, 75 and 100. Any other stored
            // value, such as 40, leaves that effect's brightness buttons as they already were.
            var iLoadProfile_Light = Convert.ToInt32(IniHelper.getInstance().getProfile("Lighting", "Lightness"));
            // Every case with a colour editor except Static compares this with 1 to pick Random
            // mode. Wave and Ripple also test for 0 explicitly, so a stored 2 there checks neither
            // Random nor Single and loads no colour into the editor.
            var iLoadProfile_Random = Convert.ToInt32(IniHelper.getInstance().getProfile("Lighting", "RandColor"));
            // Only Wave and Quicksand read Direction. Wave maps nine codes, 0 through 8, and
            // Quicksand maps only 6 (up) and 2 (down).
            var iLoadProfile_Direction = Convert.ToInt32(IniHelper.getInstance().getProfile("Lighting", "Direction"));
            // Only Wave and Ripple read Width, and both use the same codes: 0 Narrow, 1 Medium, 2
            // the widest button.
            var iLoadProfile_Width = Convert.ToInt32(IniHelper.getInstance().getProfile("Lighting", "Width"));
            // The stored effect becomes the combo box selection here, after the shared reads. The
            // switch below then reads the index back from cbEffect rather than from the stored
            // text.
            cbEffect.SelectedIndex = Convert.ToInt32(IniHelper.getInstance().getProfile("Lighting", "Effect"));

            // Indices 0 through 9 each have a case. Any other index runs none of them and goes
            // straight to setting m_bLoadProfile.
            switch (cbEffect.SelectedIndex)
            {
                // Static effect: one colour from the "Static" section, plus brightness. Speed,
                // random flag, direction and width are ignored.
                case 0:
                    // The three channels go to the editor unchecked. Unlike the later cases, no
                    // brush is built here, so no Convert.ToByte range check applies to these
                    // values.
                    var iLoadProfile_ColorR_Static = Convert.ToInt32(IniHelper.getInstance().getProfile("Static", "colorR"));
                    var iLoadProfile_ColorG_Static = Convert.ToInt32(IniHelper.getInstance().getProfile("Static", "colorG"));
                    var iLoadProfile_ColorB_Static = Convert.ToInt32(IniHelper.getInstance().getProfile("Static", "colorB"));

                    // The flag is raised on all three channel controls before any value is
                    // written, and lowered only after GradientSlider. It stays set for the whole
                    // reload of this editor.
                    ucColorR_Static.bDoNotTriggerTextChange = true;
                    ucColorG_Static.bDoNotTriggerTextChange = true;
                    ucColorB_Static.bDoNotTriggerTextChange = true;
                    // setValue receives the stored integers as they are. The HSL step that follows
                    // reads the controls back rather than using these locals.
                    ucColorR_Static.setValue(iLoadProfile_ColorR_Static);
                    ucColorG_Static.setValue(iLoadProfile_ColorG_Static);
                    ucColorB_Static.setValue(iLoadProfile_ColorB_Static);
                    // The HSL parameters come from the text boxes, not from the loaded integers.
                    // The result therefore depends on the text each control holds after setValue.
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Static.tbColor.Text),
                        Convert.ToInt32(ucColorG_Static.tbColor.Text), Convert.ToInt32(ucColorB_Static.tbColor.Text));
                    // Only the Static case also feeds its own colour picker, through RGBtoHSL with
                    // the controls' getValue results cast to double. The other effects stop at
                    // SetHSLParamsFromRGB and GradientSlider.
                    ucColorPicker_Static.RGBtoHSL((double)ucColorR_Static.getValue(), (double)ucColorG_Static.getValue(), (double)ucColorB_Static.getValue());
                    // GradientSlider is called after SetHSLParamsFromRGB, so it runs on the HSL
                    // values just derived from the loaded colour.
                    GradientSlider();
                    // Lowering the flags is the last step of the colour reload. Any later edit of
                    // these controls runs with the flag off again.
                    ucColorR_Static.bDoNotTriggerTextChange = false;
                    ucColorG_Static.bDoNotTriggerTextChange = false;
                    ucColorB_Static.bDoNotTriggerTextChange = false;

                    // Each brightness test is a separate if, not an else-chain, but the five
                    // values are distinct, so at most one button is checked. For example,
                    // Lightness 75 checks only RBtnStaticBrightness_75.
                    if (iLoadProfile_Light == 0) RBtnStaticBrightness_0.IsChecked = true;
                    if (iLoadProfile_Light == 25) RBtnStaticBrightness_25.IsChecked = true;
                    if (iLoadProfile_Light == 50) RBtnStaticBrightness_50.IsChecked = true;
                    if (iLoadProfile_Light == 75) RBtnStaticBrightness_75.IsChecked = true;
                    if (iLoadProfile_Light == 100) RBtnStaticBrightness_100.IsChecked = true;
                    break;

                // Breathing effect. It has three colour modes: Random, Single (one colour) and
                // Double (two colours, with the first shown in the editor). It also reads the
                // Breathing duration speed.
                case 1:
                    // Only the value 1 selects Single mode. Any other value, including 0, falls to
                    // the Double branch unless the random flag is 1.
                    var iLoadProfile_Single_Breathing = Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "Single"));
                    var iLoadProfile_ColorR_Breathing = Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "colorR"));
                    var iLoadProfile_ColorG_Breathing = Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "colorG"));
                    var iLoadProfile_ColorB_Breathing = Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "colorB"));
                    // Both double colours are read up front whatever the mode. They are used only
                    // in the Double branch, and in the Single branch the stored keys are
                    // overwritten without being used.
                    var iLoadProfile_ColorR_Double01_Breathing = Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "Color_Double01_R"));
                    var iLoadProfile_ColorG_Double01_Breathing = Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "Color_Double01_G"));
                    var iLoadProfile_ColorB_Double01_Breathing = Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "Color_Double01_B"));
                    var iLoadProfile_ColorR_Double02_Breathing = Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "Color_Double02_R"));
                    var iLoadProfile_ColorG_Double02_Breathing = Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "Color_Double02_G"));
                    var iLoadProfile_ColorB_Double02_Breathing = Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "Color_Double02_B"));

                    // The flag is raised before the mode is chosen. It is therefore set in all
                    // three modes, including Random, where no colour is written.
                    ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    ucColorG_Breathing.bDoNotTriggerTextChange = true;
                    ucColorB_Breathing.bDoNotTriggerTextChange = true;

                    // In Random mode only the radio button is checked. No colour reaches the
                    // editor, m_setting or a swatch, so the SetHSLParamsFromRGB call below reads
                    // whatever text the Breathing controls already held.
                    if (iLoadProfile_Random == 1)
                    {
                        RbtnRandom_Breathing.IsChecked = true;
                    }
                    else
                    {
                        // Single mode shows the stored single colour in the editor, stores it in
                        // m_setting and paints its swatch. It then resets the double colour keys
                        // in the INI.
                        if (iLoadProfile_Single_Breathing == 1)
                        {
                            RbtnSingle_Breathing.IsChecked = true;
                            ucColorR_Breathing.setValue(iLoadProfile_ColorR_Breathing);
                            ucColorG_Breathing.setValue(iLoadProfile_ColorG_Breathing);
                            ucColorB_Breathing.setValue(iLoadProfile_ColorB_Breathing);
                            // m_setting.BreathingColor_Single holds R, G, B at indices 0, 1 and 2.
                            // The same index layout is used for every three-entry colour array
                            // filled in this method.
                            m_setting.BreathingColor_Single[0] = iLoadProfile_ColorR_Breathing;
                            m_setting.BreathingColor_Single[1] = iLoadProfile_ColorG_Breathing;
                            m_setting.BreathingColor_Single[2] = iLoadProfile_ColorB_Breathing;
                            // Color.FromRgb needs bytes, and Convert.ToByte throws
                            // OverflowException for a stored channel outside 0 to 255. A profile
                            // value of 256, for example, aborts the load here, after the editor
                            // and m_setting have been updated.
                            RbtnSingleColor_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(iLoadProfile_ColorR_Breathing), Convert.ToByte(iLoadProfile_ColorG_Breathing), Convert.ToByte(iLoadProfile_ColorB_Breathing)));

                            // After a load in Single mode, the INI double keys always hold 210,
                            // 72, 45 and 120, 130, 135, whatever they held before. The values read
                            // above for them are discarded.
                            IniHelper.getInstance().setProfile("Breathing", "Color_Double01_R", Convert.ToString(210));
                            IniHelper.getInstance().setProfile("Breathing", "Color_Double01_G", Convert.ToString(72));
                            IniHelper.getInstance().setProfile("Breathing", "Color_Double01_B", Convert.ToString(45));
                            IniHelper.getInstance().setProfile("Breathing", "Color_Double02_R", Convert.ToString(120));
                            IniHelper.getInstance().setProfile("Breathing", "Color_Double02_G", Convert.ToString(130));
                            IniHelper.getInstance().setProfile("Breathing", "Color_Double02_B", Convert.ToString(135));
                        }
                        else
                        {
                            // Double mode checks both the Double mode button and the first
                            // colour's button, so the editor is tied to colour 1. Colour 2 is
                            // shown only on its swatch.
                            RbtnDouble_Breathing.IsChecked = true;
                            RbtnDoubleColor01_Breathing.IsChecked = true;
                            ucColorR_Breathing.setValue(iLoadProfile_ColorR_Double01_Breathing);
                            ucColorG_Breathing.setValue(iLoadProfile_ColorG_Double01_Breathing);
                            ucColorB_Breathing.setValue(iLoadProfile_ColorB_Double01_Breathing);
                            // The text boxes are written directly after setValue. The
                            // SetHSLParamsFromRGB call below reads these boxes, so this guarantees
                            // it sees the Double01 values whatever setValue does with the text.
                            ucColorR_Breathing.tbColor.Text = Convert.ToString(iLoadProfile_ColorR_Double01_Breathing);
                            ucColorG_Breathing.tbColor.Text = Convert.ToString(iLoadProfile_ColorG_Double01_Breathing);
                            ucColorB_Breathing.tbColor.Text = Convert.ToString(iLoadProfile_ColorB_Double01_Breathing);
                            m_setting.BreathingColor_Double01[0] = iLoadProfile_ColorR_Double01_Breathing;
                            m_setting.BreathingColor_Double01[1] = iLoadProfile_ColorG_Double01_Breathing;
                            m_setting.BreathingColor_Double01[2] = iLoadProfile_ColorB_Double01_Breathing;
                            // Double02 is kept only in m_setting and on its swatch brush. It never
                            // reaches the channel controls during a load.
                            m_setting.BreathingColor_Double02[0] = iLoadProfile_ColorR_Double02_Breathing;
                            m_setting.BreathingColor_Double02[1] = iLoadProfile_ColorG_Double02_Breathing;
                            m_setting.BreathingColor_Double02[2] = iLoadProfile_ColorB_Double02_Breathing;
                            RbtnDoubleColor01_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(iLoadProfile_ColorR_Double01_Breathing), Convert.ToByte(iLoadProfile_ColorG_Double01_Breathing), Convert.ToByte(iLoadProfile_ColorB_Double01_Breathing)));
                            RbtnDoubleColor02_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(iLoadProfile_ColorR_Double02_Breathing), Convert.ToByte(iLoadProfile_ColorG_Double02_Breathing), Convert.ToByte(iLoadProfile_ColorB_Double02_Breathing)));

                            // Loading in Double mode resets the stored single colour to 0, 0, 255.
                            // Switching to Single afterwards starts from that colour rather than
                            // from the one the profile held.
                            IniHelper.getInstance().setProfile("Breathing", "colorR", Convert.ToString(0));
                            IniHelper.getInstance().setProfile("Breathing", "colorG", Convert.ToString(0));
                            IniHelper.getInstance().setProfile("Breathing", "colorB", Convert.ToString(255));
                        }
                    }
                    // This runs for all three modes. In Single and Double it reads the colour just
                    // loaded, and in Random it reads the editor's previous text.
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Breathing.tbColor.Text),
                        Convert.ToInt32(ucColorG_Breathing.tbColor.Text),
                        Convert.ToInt32(ucColorB_Breathing.tbColor.Text));

                    GradientSlider();

                    
                    ucColorR_Breathing.bDoNotTriggerTextChange = false;
                    ucColorG_Breathing.bDoNotTriggerTextChange = false;
                    ucColorB_Breathing.bDoNotTriggerTextChange = false;

                    // Same brightness table as every other effect: only 0, 25, 50, 75 and 100
                    // check a button.
                    if (iLoadProfile_Light == 0) RBtnBreathingBrightness_0.IsChecked = true;
                    if (iLoadProfile_Light == 25) RBtnBreathingBrightness_25.IsChecked = true;
                    if (iLoadProfile_Light == 50) RBtnBreathingBrightness_50.IsChecked = true;
                    if (iLoadProfile_Light == 75) RBtnBreathingBrightness_75.IsChecked = true;
                    if (iLoadProfile_Light == 100) RBtnBreathingBrightness_100.IsChecked = true;

                    // Breathing duration codes: 2 Long, 1 Medium, 0 Short. A stored 3, for
                    // example, checks none of them.
                    if (iLoadProfile_Speed == 2) RbtnSpeedLong_DURATION_Breathing.IsChecked = true;
                    if (iLoadProfile_Speed == 1) RbtnSpeedMedium_DURATION_Breathing.IsChecked = true;
                    if (iLoadProfile_Speed == 0) RbtnSpeedShort_DURATION_Breathing.IsChecked = true;
                    break;

                // ColorCycle has no colour editor. It reads only brightness and speed, and leaves
                // the channel controls, m_setting and the INI untouched.
                case 2:
                    if (iLoadProfile_Light == 0) RBtnColorCycleBrightness_0.IsChecked = true;
                    if (iLoadProfile_Light == 25) RBtnColorCycleBrightness_25.IsChecked = true;
                    if (iLoadProfile_Light == 50) RBtnColorCycleBrightness_50.IsChecked = true;
                    if (iLoadProfile_Light == 75) RBtnColorCycleBrightness_75.IsChecked = true;
                    if (iLoadProfile_Light == 100) RBtnColorCycleBrightness_100.IsChecked = true;

                    // ColorCycle speed codes: 4 Slow, 2 Medium, 0 Fast. The odd values 1 and 3
                    // check no button.
                    if (iLoadProfile_Speed == 4) RbtnSpeedSlow_ColorCycle.IsChecked = true;
                    if (iLoadProfile_Speed == 2) RbtnSpeedMedium_ColorCycle.IsChecked = true;
                    if (iLoadProfile_Speed == 0) RbtnSpeedFast_ColorCycle.IsChecked = true;
                    break;

                // Wave writes the pattern count and index into class fields, not locals, and
                // passes them to ColorPattern_LoadProfile further down. Ripple fills the same
                // fields from the same keys.
                case 3:
                    iLoadProfile_PatternCount = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateCount"));
                    iLoadProfile_PatternIndex = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "PatternIndex"));
                    // Keys SeparateLocation1 to SeparateLocation7 fill array indices 0 to 6. All
                    // seven are read whatever the stored SeparateCount is.
                    m_setting.SeparateLocation[0] = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation1"));
                    m_setting.SeparateLocation[1] = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation2"));
                    m_setting.SeparateLocation[2] = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation3"));
                    m_setting.SeparateLocation[3] = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation4"));
                    m_setting.SeparateLocation[4] = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation5"));
                    m_setting.SeparateLocation[5] = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation6"));
                    m_setting.SeparateLocation[6] = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation7"));
                    // SeparateColor is indexed [colour, channel]. ColorNN fills row NN minus 1,
                    // and columns 0, 1, 2 are R, G, B, so "Color03_G" lands in [2, 1]. The section
                    // is shared with Ripple, so the two effects store one common colour set.
                    m_setting.SeparateColor[0, 0] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color01_R"));
                    m_setting.SeparateColor[0, 1] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color01_G"));
                    m_setting.SeparateColor[0, 2] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color01_B"));
                    m_setting.SeparateColor[1, 0] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color02_R"));
                    m_setting.SeparateColor[1, 1] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color02_G"));
                    m_setting.SeparateColor[1, 2] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color02_B"));
                    m_setting.SeparateColor[2, 0] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color03_R"));
                    m_setting.SeparateColor[2, 1] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color03_G"));
                    m_setting.SeparateColor[2, 2] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color03_B"));
                    m_setting.SeparateColor[3, 0] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color04_R"));
                    m_setting.SeparateColor[3, 1] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color04_G"));
                    m_setting.SeparateColor[3, 2] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color04_B"));
                    m_setting.SeparateColor[4, 0] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color05_R"));
                    m_setting.SeparateColor[4, 1] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color05_G"));
                    m_setting.SeparateColor[4, 2] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color05_B"));
                    m_setting.SeparateColor[5, 0] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color06_R"));
                    m_setting.SeparateColor[5, 1] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color06_G"));
                    m_setting.SeparateColor[5, 2] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color06_B"));
                    m_setting.SeparateColor[6, 0] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color07_R"));
                    m_setting.SeparateColor[6, 1] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color07_G"));
                    m_setting.SeparateColor[6, 2] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color07_B"));

                    // The flag goes up before the mode test and comes down after it, so it is set
                    // around the Single branch's setValue calls and HSL update.
                    ucColorR_Wave.bDoNotTriggerTextChange = true;
                    ucColorG_Wave.bDoNotTriggerTextChange = true;
                    ucColorB_Wave.bDoNotTriggerTextChange = true;

                    // Only 1 selects Random and only 0 selects Single. Unlike Breathing, no other
                    // value falls through to a colour mode.
                    if (iLoadProfile_Random == 1)
                        RbtnRandom_Wave.IsChecked = true;
                    else if (iLoadProfile_Random == 0)
                    {
                        RbtnSingle_Wave.IsChecked = true;
                        // The editor shows only the first colour row, SeparateColor[0, *]. The
                        // other six rows stay in m_setting for the pattern code.
                        ucColorR_Wave.setValue(Convert.ToInt32(m_setting.SeparateColor[0, 0]));
                        ucColorG_Wave.setValue(Convert.ToInt32(m_setting.SeparateColor[0, 1]));
                        ucColorB_Wave.setValue(Convert.ToInt32(m_setting.SeparateColor[0, 2]));
                        // Here SetHSLParamsFromRGB and GradientSlider run only in Single mode. In
                        // Random mode the HSL state is left as it was, which differs from the
                        // Breathing style cases.
                        SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Wave.tbColor.Text),
                            Convert.ToInt32(ucColorG_Wave.tbColor.Text),
                            Convert.ToInt32(ucColorB_Wave.tbColor.Text));

                        GradientSlider();
                    }

                    // The flags are lowered before ColorPattern_LoadProfile runs, so that call
                    // works on the channel controls with the flag already off.
                    ucColorR_Wave.bDoNotTriggerTextChange = false;
                    ucColorG_Wave.bDoNotTriggerTextChange = false;
                    ucColorB_Wave.bDoNotTriggerTextChange = false;

                    // The effect index is passed from cbEffect (3 here, 5 in Ripple), so one
                    // helper serves both effects. It receives the count and index just read into
                    // the class fields.
                    ColorPattern_LoadProfile(cbEffect.SelectedIndex, iLoadProfile_PatternCount, iLoadProfile_PatternIndex);

                    // Wave brightness uses the common five-step table.
                    if (iLoadProfile_Light == 0) RBtnWaveBrightness_0.IsChecked = true;
                    if (iLoadProfile_Light == 25) RBtnWaveBrightness_25.IsChecked = true;
                    if (iLoadProfile_Light == 50) RBtnWaveBrightness_50.IsChecked = true;
                    if (iLoadProfile_Light == 75) RBtnWaveBrightness_75.IsChecked = true;
                    if (iLoadProfile_Light == 100) RBtnWaveBrightness_100.IsChecked = true;

                    // Wave speed codes are 14 Slow, 9 Medium and 4 Fast. Any value between them,
                    // such as 10, checks no speed button.
                    if (iLoadProfile_Speed == 14) RbtnSpeedSlow_Wave.IsChecked = true;
                    if (iLoadProfile_Speed == 9) RbtnSpeedMedium_Wave.IsChecked = true;
                    if (iLoadProfile_Speed == 4) RbtnSpeedFast_Wave.IsChecked = true;

                    // Wave direction codes: 0 right, 1 Dr, 2 down, 3 Dl, 4 left, 5 Ul, 6 up, 7 Ur,
                    // 8 Split. A value above 8 checks none. Quicksand reads its 6 and 2 with the
                    // same up and down meaning.
                    if (iLoadProfile_Direction == 6) RbtnDiractionUp_Wave.IsChecked = true;
                    if (iLoadProfile_Direction == 2) RbtnDiractionDown_Wave.IsChecked = true;
                    if (iLoadProfile_Direction == 0) RbtnDiractionRight_Wave.IsChecked = true;
                    if (iLoadProfile_Direction == 4) RbtnDiractionLeft_Wave.IsChecked = true;
                    if (iLoadProfile_Direction == 3) RbtnDiractionDl_Wave.IsChecked = true;
                    if (iLoadProfile_Direction == 1) RbtnDiractionDr_Wave.IsChecked = true;
                    if (iLoadProfile_Direction == 7) RbtnDiractionUr_Wave.IsChecked = true;
                    if (iLoadProfile_Direction == 5) RbtnDiractionUl_Wave.IsChecked = true;
                    if (iLoadProfile_Direction == 8) RbtnDiractionSplit_Wave.IsChecked = true;

                    // Wave width: 0 Narrow, 1 Medium, 2 the widest button. Ripple uses the same
                    // codes.
                    if (iLoadProfile_Width == 0) RbtnWidthNarrow_Wave.IsChecked = true;
                    if (iLoadProfile_Width == 1) RbtnWidthMedium_Wave.IsChecked = true;
                    if (iLoadProfile_Width == 2) RbtnWidthWidth_Wave.IsChecked = true;
                    break;

                // Reactive follows the Breathing layout step for step, against the "Reactive"
                // section, the Reactive controls and the m_setting.ReactiveColor arrays.
                case 4:
                    // As in Breathing, only 1 selects Single. Any other value selects Double when
                    // the random flag is not 1.
                    var iLoadProfile_Single_Reactive = Convert.ToInt32(IniHelper.getInstance().getProfile("Reactive", "Single"));
                    var iLoadProfile_ColorR_Reactive = Convert.ToInt32(IniHelper.getInstance().getProfile("Reactive", "colorR"));
                    var iLoadProfile_ColorG_Reactive = Convert.ToInt32(IniHelper.getInstance().getProfile("Reactive", "colorG"));
                    var iLoadProfile_ColorB_Reactive = Convert.ToInt32(IniHelper.getInstance().getProfile("Reactive", "colorB"));
                    var iLoadProfile_ColorR_Double01_Reactive = Convert.ToInt32(IniHelper.getInstance().getProfile("Reactive", "Color_Double01_R"));
                    var iLoadProfile_ColorG_Double01_Reactive = Convert.ToInt32(IniHelper.getInstance().getProfile("Reactive", "Color_Double01_G"));
                    var iLoadProfile_ColorB_Double01_Reactive = Convert.ToInt32(IniHelper.getInstance().getProfile("Reactive", "Color_Double01_B"));
                    var iLoadProfile_ColorR_Double02_Reactive = Convert.ToInt32(IniHelper.getInstance().getProfile("Reactive", "Color_Double02_R"));
                    var iLoadProfile_ColorG_Double02_Reactive = Convert.ToInt32(IniHelper.getInstance().getProfile("Reactive", "Color_Double02_G"));
                    var iLoadProfile_ColorB_Double02_Reactive = Convert.ToInt32(IniHelper.getInstance().getProfile("Reactive", "Color_Double02_B"));

                    // The flag is raised for all three modes, including Random, and lowered after
                    // GradientSlider.
                    ucColorR_Reactive.bDoNotTriggerTextChange = true;
                    ucColorG_Reactive.bDoNotTriggerTextChange = true;
                    ucColorB_Reactive.bDoNotTriggerTextChange = true;

                    // Random mode writes no colour anywhere. The SetHSLParamsFromRGB call below
                    // then reads the Reactive editor's existing text.
                    if (iLoadProfile_Random == 1)
                        RbtnRandom_Reactive.IsChecked = true;
                    else
                    {
                        if (iLoadProfile_Single_Reactive == 1)
                        {
                            // Single mode shows the stored single colour, stores it in
                            // m_setting.ReactiveColor_Single and paints RbtnSingleColor_Reactive.
                            // Convert.ToByte throws for a channel outside 0 to 255.
                            RbtnSingle_Reactive.IsChecked = true;
                            ucColorR_Reactive.setValue(iLoadProfile_ColorR_Reactive);
                            ucColorG_Reactive.setValue(iLoadProfile_ColorG_Reactive);
                            ucColorB_Reactive.setValue(iLoadProfile_ColorB_Reactive);
                            m_setting.ReactiveColor_Single[0] = iLoadProfile_ColorR_Reactive;
                            m_setting.ReactiveColor_Single[1] = iLoadProfile_ColorG_Reactive;
                            m_setting.ReactiveColor_Single[2] = iLoadProfile_ColorB_Reactive;
                            RbtnSingleColor_Reactive.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(iLoadProfile_ColorR_Reactive), Convert.ToByte(iLoadProfile_ColorG_Reactive), Convert.ToByte(iLoadProfile_ColorB_Reactive)));

                            // After a Single mode load, the Reactive double keys are reset to 210,
                            // 72, 45 and 120, 130, 135, and the values read for them above are
                            // discarded.
                            IniHelper.getInstance().setProfile("Reactive", "Color_Double01_R", Convert.ToString(210));
                            IniHelper.getInstance().setProfile("Reactive", "Color_Double01_G", Convert.ToString(72));
                            IniHelper.getInstance().setProfile("Reactive", "Color_Double01_B", Convert.ToString(45));
                            IniHelper.getInstance().setProfile("Reactive", "Color_Double02_R", Convert.ToString(120));
                            IniHelper.getInstance().setProfile("Reactive", "Color_Double02_G", Convert.ToString(130));
                            IniHelper.getInstance().setProfile("Reactive", "Color_Double02_B", Convert.ToString(135));
                        }
                        else
                        {
                            // Double mode ties the editor to colour 1 by checking
                            // RbtnDoubleColor01_Reactive. It also writes the text boxes directly
                            // so the HSL step reads Double01.
                            RbtnDouble_Reactive.IsChecked = true;
                            RbtnDoubleColor01_Reactive.IsChecked = true;
                            ucColorR_Reactive.setValue(iLoadProfile_ColorR_Double01_Reactive);
                            ucColorG_Reactive.setValue(iLoadProfile_ColorG_Double01_Reactive);
                            ucColorB_Reactive.setValue(iLoadProfile_ColorB_Double01_Reactive);
                            ucColorR_Reactive.tbColor.Text = Convert.ToString(iLoadProfile_ColorR_Double01_Reactive);
                            ucColorG_Reactive.tbColor.Text = Convert.ToString(iLoadProfile_ColorG_Double01_Reactive);
                            ucColorB_Reactive.tbColor.Text = Convert.ToString(iLoadProfile_ColorB_Double01_Reactive);
                            // Both double colours go into m_setting, but only Double01 reaches the
                            // channel controls. Double02 appears only on its swatch.
                            m_setting.ReactiveColor_Double01[0] = iLoadProfile_ColorR_Double01_Reactive;
                            m_setting.ReactiveColor_Double01[1] = iLoadProfile_ColorG_Double01_Reactive;
                            m_setting.ReactiveColor_Double01[2] = iLoadProfile_ColorB_Double01_Reactive;
                            m_setting.ReactiveColor_Double02[0] = iLoadProfile_ColorR_Double02_Reactive;
                            m_setting.ReactiveColor_Double02[1] = iLoadProfile_ColorG_Double02_Reactive;
                            m_setting.ReactiveColor_Double02[2] = iLoadProfile_ColorB_Double02_Reactive;
                            RbtnDoubleColor01_Reactive.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(iLoadProfile_ColorR_Double01_Reactive), Convert.ToByte(iLoadProfile_ColorG_Double01_Reactive), Convert.ToByte(iLoadProfile_ColorB_Double01_Reactive)));
                            RbtnDoubleColor02_Reactive.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(iLoadProfile_ColorR_Double02_Reactive), Convert.ToByte(iLoadProfile_ColorG_Double02_Reactive), Convert.ToByte(iLoadProfile_ColorB_Double02_Reactive)));

                            // A Double mode load resets the stored Reactive single colour to 0, 0,
                            // 255.
                            IniHelper.getInstance().setProfile("Reactive", "colorR", Convert.ToString(0));
                            IniHelper.getInstance().setProfile("Reactive", "colorG", Convert.ToString(0));
                            IniHelper.getInstance().setProfile("Reactive", "colorB", Convert.ToString(255));
                        }
                    }
                    // Runs in every Reactive mode. In Random mode it uses whatever text the
                    // Reactive controls held before the load.
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Reactive.tbColor.Text),
                        Convert.ToInt32(ucColorG_Reactive.tbColor.Text),
                        Convert.ToInt32(ucColorB_Reactive.tbColor.Text));

                    GradientSlider();

                    ucColorR_Reactive.bDoNotTriggerTextChange = false;
                    ucColorG_Reactive.bDoNotTriggerTextChange = false;
                    ucColorB_Reactive.bDoNotTriggerTextChange = false;

                    // Reactive brightness uses the common five-step table.
                    if (iLoadProfile_Light == 0) RBtnReactiveBrightness_0.IsChecked = true;
                    if (iLoadProfile_Light == 25) RBtnReactiveBrightness_25.IsChecked = true;
                    if (iLoadProfile_Light == 50) RBtnReactiveBrightness_50.IsChecked = true;
                    if (iLoadProfile_Light == 75) RBtnReactiveBrightness_75.IsChecked = true;
                    if (iLoadProfile_Light == 100) RBtnReactiveBrightness_100.IsChecked = true;

                    // Reactive duration codes match Breathing: 2 Long, 1 Medium, 0 Short.
                    if (iLoadProfile_Speed == 2) RbtnSpeedLong_DURATION_Reactive.IsChecked = true;
                    if (iLoadProfile_Speed == 1) RbtnSpeedMedium_DURATION_Reactive.IsChecked = true;
                    if (iLoadProfile_Speed == 0) RbtnSpeedShort_DURATION_Reactive.IsChecked = true;
                    break;

                // Ripple repeats Wave's reads exactly, from "SeparateLocation" and "Wave&Ripple",
                // so switching between the two effects shows the same stored locations and
                // colours.
                case 5:
                    iLoadProfile_PatternCount = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateCount"));
                    iLoadProfile_PatternIndex = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "PatternIndex"));
                    m_setting.SeparateLocation[0] = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation1"));
                    m_setting.SeparateLocation[1] = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation2"));
                    m_setting.SeparateLocation[2] = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation3"));
                    m_setting.SeparateLocation[3] = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation4"));
                    m_setting.SeparateLocation[4] = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation5"));
                    m_setting.SeparateLocation[5] = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation6"));
                    m_setting.SeparateLocation[6] = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation7"));
                    m_setting.SeparateColor[0, 0] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color01_R"));
                    m_setting.SeparateColor[0, 1] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color01_G"));
                    m_setting.SeparateColor[0, 2] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color01_B"));
                    m_setting.SeparateColor[1, 0] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color02_R"));
                    m_setting.SeparateColor[1, 1] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color02_G"));
                    m_setting.SeparateColor[1, 2] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color02_B"));
                    m_setting.SeparateColor[2, 0] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color03_R"));
                    m_setting.SeparateColor[2, 1] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color03_G"));
                    m_setting.SeparateColor[2, 2] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color03_B"));
                    m_setting.SeparateColor[3, 0] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color04_R"));
                    m_setting.SeparateColor[3, 1] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color04_G"));
                    m_setting.SeparateColor[3, 2] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color04_B"));
                    m_setting.SeparateColor[4, 0] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color05_R"));
                    m_setting.SeparateColor[4, 1] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color05_G"));
                    m_setting.SeparateColor[4, 2] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color05_B"));
                    m_setting.SeparateColor[5, 0] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color06_R"));
                    m_setting.SeparateColor[5, 1] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color06_G"));
                    m_setting.SeparateColor[5, 2] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color06_B"));
                    m_setting.SeparateColor[6, 0] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color07_R"));
                    m_setting.SeparateColor[6, 1] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color07_G"));
                    m_setting.SeparateColor[6, 2] = Convert.ToInt32(IniHelper.getInstance().getProfile("Wave&Ripple", "Color07_B"));

                    // The Ripple flags bracket the Single mode colour write and HSL update, as in
                    // Wave.
                    ucColorR_Ripple.bDoNotTriggerTextChange = true;
                    ucColorG_Ripple.bDoNotTriggerTextChange = true;
                    ucColorB_Ripple.bDoNotTriggerTextChange = true;

                    // As in Wave, only 0 selects Single. Any value other than 0 or 1 leaves both
                    // Random and Single unchecked.
                    if (iLoadProfile_Random == 1)
                        RbtnRandom_Ripple.IsChecked = true;
                    else if (iLoadProfile_Random == 0)
                    {
                        RbtnSingle_Ripple.IsChecked = true;
                        // The Ripple editor shows the first colour row, SeparateColor[0, *], the
                        // same row Wave shows.
                        ucColorR_Ripple.setValue(Convert.ToInt32(m_setting.SeparateColor[0, 0]));
                        ucColorG_Ripple.setValue(Convert.ToInt32(m_setting.SeparateColor[0, 1]));
                        ucColorB_Ripple.setValue(Convert.ToInt32(m_setting.SeparateColor[0, 2]));
                        SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Ripple.tbColor.Text),
                            Convert.ToInt32(ucColorG_Ripple.tbColor.Text),
                            Convert.ToInt32(ucColorB_Ripple.tbColor.Text));

                        GradientSlider();
                    }

                    ucColorR_Ripple.bDoNotTriggerTextChange = false;
                    ucColorG_Ripple.bDoNotTriggerTextChange = false;
                    ucColorB_Ripple.bDoNotTriggerTextChange = false;

                    // Called with index 5 and the pattern fields just filled. The flags are
                    // already lowered at this point.
                    ColorPattern_LoadProfile(cbEffect.SelectedIndex, iLoadProfile_PatternCount, iLoadProfile_PatternIndex);

                    // Ripple brightness uses the common five-step table.
                    if (iLoadProfile_Light == 0) RBtnRippleBrightness_0.IsChecked = true;
                    if (iLoadProfile_Light == 25) RBtnRippleBrightness_25.IsChecked = true;
                    if (iLoadProfile_Light == 50) RBtnRippleBrightness_50.IsChecked = true;
                    if (iLoadProfile_Light == 75) RBtnRippleBrightness_75.IsChecked = true;
                    if (iLoadProfile_Light == 100) RBtnRippleBrightness_100.IsChecked = true;

                    // Ripple speed codes: 2 Slow, 1 Medium, 0 Fast. These are the numbers
                    // Breathing uses for Long, Medium and Short.
                    if (iLoadProfile_Speed == 2) RbtnSpeedSlow_Ripple.IsChecked = true;
                    if (iLoadProfile_Speed == 1) RbtnSpeedMedium_Ripple.IsChecked = true;
                    if (iLoadProfile_Speed == 0) RbtnSpeedFast_Ripple.IsChecked = true;

                    // Ripple width uses Wave's codes: 0, 1, 2.
                    if (iLoadProfile_Width == 0) RbtnWidthNarrow_Ripple.IsChecked = true;
                    if (iLoadProfile_Width == 1) RbtnWidthMedium_Ripple.IsChecked = true;
                    if (iLoadProfile_Width == 2) RbtnWidthWidth_Ripple.IsChecked = true;
                    break;

                // StarryNight has two independent colour parts, a sky background and the stars.
                // Only the star colour goes into the channel controls.
                case 6:
                    var iLoadProfile_Off_StarryNight = Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "Off"));
                    var iLoadProfile_BackgroundR_StarryNight = Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "BackgroundR"));
                    var iLoadProfile_BackgroundG_StarryNight = Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "BackgroundG"));
                    var iLoadProfile_BackgroundB_StarryNight = Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "BackgroundB"));
                    var iLoadProfile_Single_StarryNight = Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "Single"));
                    var iLoadProfile_ColorR_StarryNight = Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "colorR"));
                    var iLoadProfile_ColorG_StarryNight = Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "colorG"));
                    var iLoadProfile_ColorB_StarryNight = Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "colorB"));
                    var iLoadProfile_ColorR_Double01_StarryNight = Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "Color_Double01_R"));
                    var iLoadProfile_ColorG_Double01_StarryNight = Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "Color_Double01_G"));
                    var iLoadProfile_ColorB_Double01_StarryNight = Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "Color_Double01_B"));
                    var iLoadProfile_ColorR_Double02_StarryNight = Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "Color_Double02_R"));
                    var iLoadProfile_ColorG_Double02_StarryNight = Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "Color_Double02_G"));
                    var iLoadProfile_ColorB_Double02_StarryNight = Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "Color_Double02_B"));

                    // The flags cover only the star colour editor. The sky colour is never written
                    // to these controls.
                    ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                    ucColorG_StarryNight.bDoNotTriggerTextChange = true;
                    ucColorB_StarryNight.bDoNotTriggerTextChange = true;

                    // Only 1 turns the sky off. In that branch m_setting.StarryNight_Sky and its
                    // swatch keep their earlier values, and the stored background is read but
                    // unused.
                    if (iLoadProfile_Off_StarryNight == 1)
                    {
                        RbtnOff_SkyStarryNight.IsChecked = true;
                    }
                    else
                    {
                        RbtnSingle_SkyStarryNight.IsChecked = true;
                        // The sky colour goes only to m_setting.StarryNight_Sky and to the swatch.
                        // Convert.ToByte on the brush line throws for a channel outside 0 to 255.
                        m_setting.StarryNight_Sky[0] = iLoadProfile_BackgroundR_StarryNight;
                        m_setting.StarryNight_Sky[1] = iLoadProfile_BackgroundG_StarryNight;
                        m_setting.StarryNight_Sky[2] = iLoadProfile_BackgroundB_StarryNight;
                        RbtnSingleColor_StarsStarryNight_Sky.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(iLoadProfile_BackgroundR_StarryNight), Convert.ToByte(iLoadProfile_BackgroundG_StarryNight), Convert.ToByte(iLoadProfile_BackgroundB_StarryNight)));
                    }
                    // The star mode test is separate from the sky test, so any mix of sky on or
                    // off with Random, Single or Double stars can load.
                    if (iLoadProfile_Random == 1)
                    {
                        RbtnRandom_StarStarryNight.IsChecked = true;
                    }
                    else
                    {
                        // Only 1 selects Single stars, and any other value selects Double. This
                        // mirrors Breathing.
                        if (iLoadProfile_Single_StarryNight == 1)
                        {
                            RbtnSingleColor_StarsStarryNight_Stars.IsChecked = true;
                            ucColorR_StarryNight.setValue(iLoadProfile_ColorR_StarryNight);
                            ucColorG_StarryNight.setValue(iLoadProfile_ColorG_StarryNight);
                            ucColorB_StarryNight.setValue(iLoadProfile_ColorB_StarryNight);
                            m_setting.StarryNight_Stars_Single[0] = iLoadProfile_ColorR_StarryNight;
                            m_setting.StarryNight_Stars_Single[1] = iLoadProfile_ColorG_StarryNight;
                            m_setting.StarryNight_Stars_Single[2] = iLoadProfile_ColorB_StarryNight;
                            RbtnSingleColor_StarsStarryNight_Stars.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(iLoadProfile_ColorR_StarryNight), Convert.ToByte(iLoadProfile_ColorG_StarryNight), Convert.ToByte(iLoadProfile_ColorB_StarryNight)));

                            // After a Single stars load, the StarryNight double keys are reset to
                            // 210, 72, 45 and 120, 130, 135.
                            IniHelper.getInstance().setProfile("StarryNight", "Color_Double01_R", Convert.ToString(210));
                            IniHelper.getInstance().setProfile("StarryNight", "Color_Double01_G", Convert.ToString(72));
                            IniHelper.getInstance().setProfile("StarryNight", "Color_Double01_B", Convert.ToString(45));
                            IniHelper.getInstance().setProfile("StarryNight", "Color_Double02_R", Convert.ToString(120));
                            IniHelper.getInstance().setProfile("StarryNight", "Color_Double02_G", Convert.ToString(130));
                            IniHelper.getInstance().setProfile("StarryNight", "Color_Double02_B", Convert.ToString(135));
                        }
                        else
                        {
                            // Double stars checks both the mode button and colour 1's button, and
                            // writes Double01 into the text boxes so the HSL step reads it.
                            RbtnDouble_StarsStarryNight.IsChecked = true;
                            RbtnDoubleColor01_StarsStarryNight.IsChecked = true;
                            ucColorR_StarryNight.setValue(iLoadProfile_ColorR_Double01_StarryNight);
                            ucColorG_StarryNight.setValue(iLoadProfile_ColorG_Double01_StarryNight);
                            ucColorB_StarryNight.setValue(iLoadProfile_ColorB_Double01_StarryNight);
                            ucColorR_StarryNight.tbColor.Text = Convert.ToString(iLoadProfile_ColorR_Double01_StarryNight);
                            ucColorG_StarryNight.tbColor.Text = Convert.ToString(iLoadProfile_ColorG_Double01_StarryNight);
                            ucColorB_StarryNight.tbColor.Text = Convert.ToString(iLoadProfile_ColorB_Double01_StarryNight);
                            // Both star colours are kept in m_setting. Only Double01 reaches the
                            // editor, and Double02 appears on its swatch.
                            m_setting.StarryNight_Stars_Double01[0] = iLoadProfile_ColorR_Double01_StarryNight;
                            m_setting.StarryNight_Stars_Double01[1] = iLoadProfile_ColorG_Double01_StarryNight;
                            m_setting.StarryNight_Stars_Double01[2] = iLoadProfile_ColorB_Double01_StarryNight;
                            m_setting.StarryNight_Stars_Double02[0] = iLoadProfile_ColorR_Double02_StarryNight;
                            m_setting.StarryNight_Stars_Double02[1] = iLoadProfile_ColorG_Double02_StarryNight;
                            m_setting.StarryNight_Stars_Double02[2] = iLoadProfile_ColorB_Double02_StarryNight;
                            RbtnDoubleColor01_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(iLoadProfile_ColorR_Double01_StarryNight), Convert.ToByte(iLoadProfile_ColorG_Double01_StarryNight), Convert.ToByte(iLoadProfile_ColorB_Double01_StarryNight)));
                            RbtnDoubleColor02_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(iLoadProfile_ColorR_Double02_StarryNight), Convert.ToByte(iLoadProfile_ColorG_Double02_StarryNight), Convert.ToByte(iLoadProfile_ColorB_Double02_StarryNight)));

                            // A Double stars load resets the stored single star colour to 0, 0,
                            // 255.
                            IniHelper.getInstance().setProfile("StarryNight", "colorR", Convert.ToString(0));
                            IniHelper.getInstance().setProfile("StarryNight", "colorG", Convert.ToString(0));
                            IniHelper.getInstance().setProfile("StarryNight", "colorB", Convert.ToString(255));
                        }
                    }
                    // Uses the star editor's text in every mode. With Random stars this is the
                    // text left from before the load.
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_StarryNight.tbColor.Text),
                            Convert.ToInt32(ucColorG_StarryNight.tbColor.Text),
                            Convert.ToInt32(ucColorB_StarryNight.tbColor.Text));

                    GradientSlider();
                    ucColorR_StarryNight.bDoNotTriggerTextChange = false;
                    ucColorG_StarryNight.bDoNotTriggerTextChange = false;
                    ucColorB_StarryNight.bDoNotTriggerTextChange = false;

                    if (iLoadProfile_Light == 0) RBtnStarryNightBrightness_0.IsChecked = true;
                    if (iLoadProfile_Light == 25) RBtnStarryNightBrightness_25.IsChecked = true;
                    if (iLoadProfile_Light == 50) RBtnStarryNightBrightness_50.IsChecked = true;
                    if (iLoadProfile_Light == 75) RBtnStarryNightBrightness_75.IsChecked = true;
                    if (iLoadProfile_Light == 100) RBtnStarryNightBrightness_100.IsChecked = true;

                    // StarryNight duration codes match Breathing: 2 Long, 1 Medium, 0 Short.
                    if (iLoadProfile_Speed == 2) RbtnSpeedLong_DURATION_StarryNight.IsChecked = true;
                    if (iLoadProfile_Speed == 1) RbtnSpeedMedium_DURATION_StarryNight.IsChecked = true;
                    if (iLoadProfile_Speed == 0) RbtnSpeedShort_DURATION_StarryNight.IsChecked = true;

                    break;

                // Quicksand stores six colours. The first colour's keys start with
                // "iQuicksandColor01_" while colours 2 to 6 use "QuicksandColorNN_", so the two
                // spellings must stay as they are to read the stored values.
                case 7:
                    var iLoadProfile_ColorR_Color1_Quicksand = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "iQuicksandColor01_R"));
                    var iLoadProfile_ColorG_Color1_Quicksand = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "iQuicksandColor01_G"));
                    var iLoadProfile_ColorB_Color1_Quicksand = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "iQuicksandColor01_B"));
                    var iLoadProfile_ColorR_Color2_Quicksand = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor02_R"));
                    var iLoadProfile_ColorG_Color2_Quicksand = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor02_G"));
                    var iLoadProfile_ColorB_Color2_Quicksand = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor02_B"));
                    var iLoadProfile_ColorR_Color3_Quicksand = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor03_R"));
                    var iLoadProfile_ColorG_Color3_Quicksand = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor03_G"));
                    var iLoadProfile_ColorB_Color3_Quicksand = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor03_B"));
                    var iLoadProfile_ColorR_Color4_Quicksand = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor04_R"));
                    var iLoadProfile_ColorG_Color4_Quicksand = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor04_G"));
                    var iLoadProfile_ColorB_Color4_Quicksand = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor04_B"));
                    var iLoadProfile_ColorR_Color5_Quicksand = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor05_R"));
                    var iLoadProfile_ColorG_Color5_Quicksand = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor05_G"));
                    var iLoadProfile_ColorB_Color5_Quicksand = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor05_B"));
                    var iLoadProfile_ColorR_Color6_Quicksand = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor06_R"));
                    var iLoadProfile_ColorG_Color6_Quicksand = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor06_G"));
                    var iLoadProfile_ColorB_Color6_Quicksand = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor06_B"));

                    // The flags bracket both modes, and are lowered after GradientSlider.
                    ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                    ucColorG_Quicksand.bDoNotTriggerTextChange = true;
                    ucColorB_Quicksand.bDoNotTriggerTextChange = true;

                    // Only 1 selects Random. In that mode none of the six colours is loaded into
                    // m_setting or onto the swatches, and the editor keeps its earlier text.
                    if (iLoadProfile_Random == 1)
                    { RbtnRandom_Quicksand.IsChecked = true; }
                    else
                    {
                        RbtnSingle_Quicksand.IsChecked = true;
                        // Outside Random mode the editor shows colour 1 only. There is no Double
                        // branch and no INI overwrite in this effect.
                        ucColorR_Quicksand.setValue(iLoadProfile_ColorR_Color1_Quicksand);
                        ucColorG_Quicksand.setValue(iLoadProfile_ColorG_Color1_Quicksand);
                        ucColorB_Quicksand.setValue(iLoadProfile_ColorB_Color1_Quicksand);
                        // All six colours go into m_setting.QuicksandColor01 to 06 in R, G, B
                        // order, whichever colour button was last selected.
                        m_setting.QuicksandColor01[0] = iLoadProfile_ColorR_Color1_Quicksand;
                        m_setting.QuicksandColor01[1] = iLoadProfile_ColorG_Color1_Quicksand;
                        m_setting.QuicksandColor01[2] = iLoadProfile_ColorB_Color1_Quicksand;
                        m_setting.QuicksandColor02[0] = iLoadProfile_ColorR_Color2_Quicksand;
                        m_setting.QuicksandColor02[1] = iLoadProfile_ColorG_Color2_Quicksand;
                        m_setting.QuicksandColor02[2] = iLoadProfile_ColorB_Color2_Quicksand;
                        m_setting.QuicksandColor03[0] = iLoadProfile_ColorR_Color3_Quicksand;
                        m_setting.QuicksandColor03[1] = iLoadProfile_ColorG_Color3_Quicksand;
                        m_setting.QuicksandColor03[2] = iLoadProfile_ColorB_Color3_Quicksand;
                        m_setting.QuicksandColor04[0] = iLoadProfile_ColorR_Color4_Quicksand;
                        m_setting.QuicksandColor04[1] = iLoadProfile_ColorG_Color4_Quicksand;
                        m_setting.QuicksandColor04[2] = iLoadProfile_ColorB_Color4_Quicksand;
                        m_setting.QuicksandColor05[0] = iLoadProfile_ColorR_Color5_Quicksand;
                        m_setting.QuicksandColor05[1] = iLoadProfile_ColorG_Color5_Quicksand;
                        m_setting.QuicksandColor05[2] = iLoadProfile_ColorB_Color5_Quicksand;
                        m_setting.QuicksandColor06[0] = iLoadProfile_ColorR_Color6_Quicksand;
                        m_setting.QuicksandColor06[1] = iLoadProfile_ColorG_Color6_Quicksand;
                        m_setting.QuicksandColor06[2] = iLoadProfile_ColorB_Color6_Quicksand;

                        // Six swatch brushes are built. Convert.ToByte throws on any of the
                        // eighteen channels outside 0 to 255, leaving later swatches unpainted.
                        RbtnQuicksand_Color1.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(iLoadProfile_ColorR_Color1_Quicksand), Convert.ToByte(iLoadProfile_ColorG_Color1_Quicksand), Convert.ToByte(iLoadProfile_ColorB_Color1_Quicksand)));
                        RbtnQuicksand_Color2.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(iLoadProfile_ColorR_Color2_Quicksand), Convert.ToByte(iLoadProfile_ColorG_Color2_Quicksand), Convert.ToByte(iLoadProfile_ColorB_Color2_Quicksand)));
                        RbtnQuicksand_Color3.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(iLoadProfile_ColorR_Color3_Quicksand), Convert.ToByte(iLoadProfile_ColorG_Color3_Quicksand), Convert.ToByte(iLoadProfile_ColorB_Color3_Quicksand)));
                        RbtnQuicksand_Color4.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(iLoadProfile_ColorR_Color4_Quicksand), Convert.ToByte(iLoadProfile_ColorG_Color4_Quicksand), Convert.ToByte(iLoadProfile_ColorB_Color4_Quicksand)));
                        RbtnQuicksand_Color5.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(iLoadProfile_ColorR_Color5_Quicksand), Convert.ToByte(iLoadProfile_ColorG_Color5_Quicksand), Convert.ToByte(iLoadProfile_ColorB_Color5_Quicksand)));
                        RbtnQuicksand_Color6.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(iLoadProfile_ColorR_Color6_Quicksand), Convert.ToByte(iLoadProfile_ColorG_Color6_Quicksand), Convert.ToByte(iLoadProfile_ColorB_Color6_Quicksand)));
                    }
                    // Reads the editor text: colour 1 after a non-random load, or the previous
                    // text in Random mode.
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Quicksand.tbColor.Text),
                            Convert.ToInt32(ucColorG_Quicksand.tbColor.Text),
                            Convert.ToInt32(ucColorB_Quicksand.tbColor.Text));

                    GradientSlider();
                    ucColorR_Quicksand.bDoNotTriggerTextChange = false;
                    ucColorG_Quicksand.bDoNotTriggerTextChange = false;
                    ucColorB_Quicksand.bDoNotTriggerTextChange = false;

                    // Quicksand brightness uses the common five-step table.
                    if (iLoadProfile_Light == 0) RBtnQuicksandBrightness_0.IsChecked = true;
                    if (iLoadProfile_Light == 25) RBtnQuicksandBrightness_25.IsChecked = true;
                    if (iLoadProfile_Light == 50) RBtnQuicksandBrightness_50.IsChecked = true;
                    if (iLoadProfile_Light == 75) RBtnQuicksandBrightness_75.IsChecked = true;
                    if (iLoadProfile_Light == 100) RBtnQuicksandBrightness_100.IsChecked = true;

                    // Quicksand speed codes: 4 Slow, 3 Medium, 1 Fast. A stored 2, for example,
                    // checks no button.
                    if (iLoadProfile_Speed == 4) RbtnSpeedSlow_Quicksand.IsChecked = true;
                    if (iLoadProfile_Speed == 3) RbtnSpeedMedium_Quicksand.IsChecked = true;
                    if (iLoadProfile_Speed == 1) RbtnSpeedFast_Quicksand.IsChecked = true;

                    // Quicksand maps only direction 6 (up) and 2 (down). Wave's other direction
                    // codes leave both buttons as they were.
                    if (iLoadProfile_Direction == 6) RbtnDiractionUp_Quicksand.IsChecked = true;
                    if (iLoadProfile_Direction == 2) RbtnDiractionDown_Quicksand.IsChecked = true;
                    break;

                // Current uses the StarryNight layout: an optional background read from
                // BackgroundR/G/B, and a star colour in Random, Single or Double mode, against the
                // "Current" section.
                case 8:
                    var iLoadProfile_Off_Current = Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "Off"));
                    var iLoadProfile_BackgroundR_Current = Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "BackgroundR"));
                    var iLoadProfile_BackgroundG_Current = Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "BackgroundG"));
                    var iLoadProfile_BackgroundB_Current = Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "BackgroundB"));
                    var iLoadProfile_Single_Current = Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "Single"));
                    var iLoadProfile_ColorR_Current = Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "colorR"));
                    var iLoadProfile_ColorG_Current = Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "colorG"));
                    var iLoadProfile_ColorB_Current = Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "colorB"));
                    var iLoadProfile_ColorR_Double01_Current = Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "Color_Double01_R"));
                    var iLoadProfile_ColorG_Double01_Current = Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "Color_Double01_G"));
                    var iLoadProfile_ColorB_Double01_Current = Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "Color_Double01_B"));
                    var iLoadProfile_ColorR_Double02_Current = Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "Color_Double02_R"));
                    var iLoadProfile_ColorG_Double02_Current = Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "Color_Double02_G"));
                    var iLoadProfile_ColorB_Double02_Current = Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "Color_Double02_B"));

                    // The flags cover only the star colour editor. The background is never written
                    // to these controls.
                    ucColorR_Current.bDoNotTriggerTextChange = true;
                    ucColorG_Current.bDoNotTriggerTextChange = true;
                    ucColorB_Current.bDoNotTriggerTextChange = true;

                    // Only 1 turns the background off. In that case m_setting.Current_Sky and
                    // RbtnSingleColor_StarsCurrent_Sky keep their earlier values.
                    if (iLoadProfile_Off_Current == 1)
                    {
                        RbtnOff_SkyCurrent.IsChecked = true;
                    }
                    else
                    {
                        RbtnSingle_SkyCurrent.IsChecked = true;
                        // The background goes to m_setting.Current_Sky and to the swatch.
                        // Convert.ToByte throws for a channel outside 0 to 255.
                        m_setting.Current_Sky[0] = iLoadProfile_BackgroundR_Current;
                        m_setting.Current_Sky[1] = iLoadProfile_BackgroundG_Current;
                        m_setting.Current_Sky[2] = iLoadProfile_BackgroundB_Current;
                        RbtnSingleColor_StarsCurrent_Sky.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(iLoadProfile_BackgroundR_Current), Convert.ToByte(iLoadProfile_BackgroundG_Current), Convert.ToByte(iLoadProfile_BackgroundB_Current)));
                    }

                    // This star mode test runs whatever the background state is.
                    if (iLoadProfile_Random == 1)
                        RbtnRandom_StarCurrent.IsChecked = true;
                    else
                    {
                        if (iLoadProfile_Single_Current == 1)
                        {
                            // Single stars fills the editor, m_setting.Current_Stars_Single and
                            // its swatch from colorR/G/B.
                            RbtnSingleColor_StarsCurrent_Stars.IsChecked = true;
                            ucColorR_Current.setValue(iLoadProfile_ColorR_Current);
                            ucColorG_Current.setValue(iLoadProfile_ColorG_Current);
                            ucColorB_Current.setValue(iLoadProfile_ColorB_Current);
                            m_setting.Current_Stars_Single[0] = iLoadProfile_ColorR_Current;
                            m_setting.Current_Stars_Single[1] = iLoadProfile_ColorG_Current;
                            m_setting.Current_Stars_Single[2] = iLoadProfile_ColorB_Current;
                            RbtnSingleColor_StarsCurrent_Stars.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(iLoadProfile_ColorR_Current), Convert.ToByte(iLoadProfile_ColorG_Current), Convert.ToByte(iLoadProfile_ColorB_Current)));

                            // After a Single stars load, the Current double keys are reset to 210,
                            // 72, 45 and 120, 130, 135.
                            IniHelper.getInstance().setProfile("Current", "Color_Double01_R", Convert.ToString(210));
                            IniHelper.getInstance().setProfile("Current", "Color_Double01_G", Convert.ToString(72));
                            IniHelper.getInstance().setProfile("Current", "Color_Double01_B", Convert.ToString(45));
                            IniHelper.getInstance().setProfile("Current", "Color_Double02_R", Convert.ToString(120));
                            IniHelper.getInstance().setProfile("Current", "Color_Double02_G", Convert.ToString(130));
                            IniHelper.getInstance().setProfile("Current", "Color_Double02_B", Convert.ToString(135));
                        }
                        else
                        {
                            // Double stars ties the editor to colour 1, writes Double01 into the
                            // text boxes, and keeps both colours in m_setting and on the swatches.
                            RbtnDouble_StarsCurrent.IsChecked = true;
                            RbtnDoubleColor01_StarsCurrent.IsChecked = true;
                            ucColorR_Current.setValue(iLoadProfile_ColorR_Double01_Current);
                            ucColorG_Current.setValue(iLoadProfile_ColorG_Double01_Current);
                            ucColorB_Current.setValue(iLoadProfile_ColorB_Double01_Current);
                            ucColorR_Current.tbColor.Text = Convert.ToString(iLoadProfile_ColorR_Double01_Current);
                            ucColorG_Current.tbColor.Text = Convert.ToString(iLoadProfile_ColorG_Double01_Current);
                            ucColorB_Current.tbColor.Text = Convert.ToString(iLoadProfile_ColorB_Double01_Current);
                            m_setting.Current_Stars_Double01[0] = iLoadProfile_ColorR_Double01_Current;
                            m_setting.Current_Stars_Double01[1] = iLoadProfile_ColorG_Double01_Current;
                            m_setting.Current_Stars_Double01[2] = iLoadProfile_ColorB_Double01_Current;
                            m_setting.Current_Stars_Double02[0] = iLoadProfile_ColorR_Double02_Current;
                            m_setting.Current_Stars_Double02[1] = iLoadProfile_ColorG_Double02_Current;
                            m_setting.Current_Stars_Double02[2] = iLoadProfile_ColorB_Double02_Current;
                            RbtnDoubleColor01_StarsCurrent.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(iLoadProfile_ColorR_Double01_Current), Convert.ToByte(iLoadProfile_ColorG_Double01_Current), Convert.ToByte(iLoadProfile_ColorB_Double01_Current)));
                            RbtnDoubleColor02_StarsCurrent.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(iLoadProfile_ColorR_Double02_Current), Convert.ToByte(iLoadProfile_ColorG_Double02_Current), Convert.ToByte(iLoadProfile_ColorB_Double02_Current)));

                            // A Double stars load resets the stored Current single colour to 0, 0,
                            // 255.
                            IniHelper.getInstance().setProfile("Current", "colorR", Convert.ToString(0));
                            IniHelper.getInstance().setProfile("Current", "colorG", Convert.ToString(0));
                            IniHelper.getInstance().setProfile("Current", "colorB", Convert.ToString(255));
                        }
                    }

                    // Reads the star editor's text. With Random stars that is the text left from
                    // before the load.
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Current.tbColor.Text),
                            Convert.ToInt32(ucColorG_Current.tbColor.Text),
                            Convert.ToInt32(ucColorB_Current.tbColor.Text));

                    GradientSlider();
                    ucColorR_Current.bDoNotTriggerTextChange = false;
                    ucColorG_Current.bDoNotTriggerTextChange = false;
                    ucColorB_Current.bDoNotTriggerTextChange = false;

                    // Current brightness uses the common five-step table.
                    if (iLoadProfile_Light == 0) RBtnCurrentBrightness_0.IsChecked = true;
                    if (iLoadProfile_Light == 25) RBtnCurrentBrightness_25.IsChecked = true;
                    if (iLoadProfile_Light == 50) RBtnCurrentBrightness_50.IsChecked = true;
                    if (iLoadProfile_Light == 75) RBtnCurrentBrightness_75.IsChecked = true;
                    if (iLoadProfile_Light == 100) RBtnCurrentBrightness_100.IsChecked = true;

                    // Current duration codes: 7 Long, 4 Medium, 1 Short. The values in between
                    // check no button.
                    if (iLoadProfile_Speed == 7) RbtnSpeedLong_DURATION_Current.IsChecked = true;
                    if (iLoadProfile_Speed == 4) RbtnSpeedMedium_DURATION_Current.IsChecked = true;
                    if (iLoadProfile_Speed == 1) RbtnSpeedShort_DURATION_Current.IsChecked = true;

                    break;

                // RainDrop uses the same layout as StarryNight and Current: an optional background
                // and a star colour in three modes, against the "RainDrop" section.
                case 9:
                    var iLoadProfile_Off_RainDrop = Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "Off"));
                    var iLoadProfile_BackgroundR_RainDrop = Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "BackgroundR"));
                    var iLoadProfile_BackgroundG_RainDrop = Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "BackgroundG"));
                    var iLoadProfile_BackgroundB_RainDrop = Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "BackgroundB"));
                    var iLoadProfile_Single_RainDrop = Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "Single"));
                    var iLoadProfile_ColorR_RainDrop = Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "colorR"));
                    var iLoadProfile_ColorG_RainDrop = Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "colorG"));
                    var iLoadProfile_ColorB_RainDrop = Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "colorB"));
                    var iLoadProfile_ColorR_Double01_RainDrop = Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "Color_Double01_R"));
                    var iLoadProfile_ColorG_Double01_RainDrop = Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "Color_Double01_G"));
                    var iLoadProfile_ColorB_Double01_RainDrop = Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "Color_Double01_B"));
                    var iLoadProfile_ColorR_Double02_RainDrop = Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "Color_Double02_R"));
                    var iLoadProfile_ColorG_Double02_RainDrop = Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "Color_Double02_G"));
                    var iLoadProfile_ColorB_Double02_RainDrop = Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "Color_Double02_B"));

                    // The flags cover only the RainDrop star colour editor.
                    ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                    ucColorG_RainDrop.bDoNotTriggerTextChange = true;
                    ucColorB_RainDrop.bDoNotTriggerTextChange = true;

                    // Only 1 turns the background off. Otherwise the background goes to
                    // m_setting.RainDrop_Sky and its swatch.
                    if (iLoadProfile_Off_RainDrop == 1)
                    {
                        RbtnOff_SkyRainDrop.IsChecked = true;
                    }
                    else
                    {
                        RbtnSingle_SkyRainDrop.IsChecked = true;
                        m_setting.RainDrop_Sky[0] = iLoadProfile_BackgroundR_RainDrop;
                        m_setting.RainDrop_Sky[1] = iLoadProfile_BackgroundG_RainDrop;
                        m_setting.RainDrop_Sky[2] = iLoadProfile_BackgroundB_RainDrop;
                        RbtnSingleColor_StarsRainDrop_Sky.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(iLoadProfile_BackgroundR_RainDrop), Convert.ToByte(iLoadProfile_BackgroundG_RainDrop), Convert.ToByte(iLoadProfile_BackgroundB_RainDrop)));
                    }
                    // The star mode test is independent of the background test above.
                    if (iLoadProfile_Random == 1)
                    {
                        RbtnRandom_StarRainDrop.IsChecked = true;
                    }
                    else
                    {
                        // Only 1 selects Single stars, and any other value selects Double.
                        if (iLoadProfile_Single_RainDrop == 1)
                        {
                            RbtnSingleColor_StarsRainDrop_Stars.IsChecked = true;
                            ucColorR_RainDrop.setValue(iLoadProfile_ColorR_RainDrop);
                            ucColorG_RainDrop.setValue(iLoadProfile_ColorG_RainDrop);
                            ucColorB_RainDrop.setValue(iLoadProfile_ColorB_RainDrop);
                            m_setting.RainDrop_Stars_Single[0] = iLoadProfile_ColorR_RainDrop;
                            m_setting.RainDrop_Stars_Single[1] = iLoadProfile_ColorG_RainDrop;
                            m_setting.RainDrop_Stars_Single[2] = iLoadProfile_ColorB_RainDrop;
                            RbtnSingleColor_StarsRainDrop_Stars.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(iLoadProfile_ColorR_RainDrop), Convert.ToByte(iLoadProfile_ColorG_RainDrop), Convert.ToByte(iLoadProfile_ColorB_RainDrop)));

                            // After a Single stars load, the RainDrop double keys are reset to
                            // 210, 72, 45 and 120, 130, 135.
                            IniHelper.getInstance().setProfile("RainDrop", "Color_Double01_R", Convert.ToString(210));
                            IniHelper.getInstance().setProfile("RainDrop", "Color_Double01_G", Convert.ToString(72));
                            IniHelper.getInstance().setProfile("RainDrop", "Color_Double01_B", Convert.ToString(45));
                            IniHelper.getInstance().setProfile("RainDrop", "Color_Double02_R", Convert.ToString(120));
                            IniHelper.getInstance().setProfile("RainDrop", "Color_Double02_G", Convert.ToString(130));
                            IniHelper.getInstance().setProfile("RainDrop", "Color_Double02_B", Convert.ToString(135));
                        }
                        else
                        {
                            // Double stars checks both the mode button and colour 1's button, and
                            // writes Double01 into the text boxes for the HSL step.
                            RbtnDouble_StarsRainDrop.IsChecked = true;
                            RbtnDoubleColor01_StarsRainDrop.IsChecked = true;
                            ucColorR_RainDrop.setValue(iLoadProfile_ColorR_Double01_RainDrop);
                            ucColorG_RainDrop.setValue(iLoadProfile_ColorG_Double01_RainDrop);
                            ucColorB_RainDrop.setValue(iLoadProfile_ColorB_Double01_RainDrop);
                            ucColorR_RainDrop.tbColor.Text = Convert.ToString(iLoadProfile_ColorR_Double01_RainDrop);
                            ucColorG_RainDrop.tbColor.Text = Convert.ToString(iLoadProfile_ColorG_Double01_RainDrop);
                            ucColorB_RainDrop.tbColor.Text = Convert.ToString(iLoadProfile_ColorB_Double01_RainDrop);
                            m_setting.RainDrop_Stars_Double01[0] = iLoadProfile_ColorR_Double01_RainDrop;
                            m_setting.RainDrop_Stars_Double01[1] = iLoadProfile_ColorG_Double01_RainDrop;
                            m_setting.RainDrop_Stars_Double01[2] = iLoadProfile_ColorB_Double01_RainDrop;
                            m_setting.RainDrop_Stars_Double02[0] = iLoadProfile_ColorR_Double02_RainDrop;
                            m_setting.RainDrop_Stars_Double02[1] = iLoadProfile_ColorG_Double02_RainDrop;
                            m_setting.RainDrop_Stars_Double02[2] = iLoadProfile_ColorB_Double02_RainDrop;
                            RbtnDoubleColor01_StarsRainDrop.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(iLoadProfile_ColorR_Double01_RainDrop), Convert.ToByte(iLoadProfile_ColorG_Double01_RainDrop), Convert.ToByte(iLoadProfile_ColorB_Double01_RainDrop)));
                            RbtnDoubleColor02_StarsRainDrop.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(iLoadProfile_ColorR_Double02_RainDrop), Convert.ToByte(iLoadProfile_ColorG_Double02_RainDrop), Convert.ToByte(iLoadProfile_ColorB_Double02_RainDrop)));

                            // A Double stars load resets the stored RainDrop single colour to 0,
                            // 0, 255.
                            IniHelper.getInstance().setProfile("RainDrop", "colorR", Convert.ToString(0));
                            IniHelper.getInstance().setProfile("RainDrop", "colorG", Convert.ToString(0));
                            IniHelper.getInstance().setProfile("RainDrop", "colorB", Convert.ToString(255));
                        }
                    }

                    // Reads the RainDrop editor text. With Random stars this is the text left from
                    // before the load.
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_RainDrop.tbColor.Text),
                            Convert.ToInt32(ucColorG_RainDrop.tbColor.Text),
                            Convert.ToInt32(ucColorB_RainDrop.tbColor.Text));

                    GradientSlider();
                    ucColorR_RainDrop.bDoNotTriggerTextChange = false;
                    ucColorG_RainDrop.bDoNotTriggerTextChange = false;
                    ucColorB_RainDrop.bDoNotTriggerTextChange = false;

                    // RainDrop brightness uses the common five-step table.
                    if (iLoadProfile_Light == 0) RBtnRainDropBrightness_0.IsChecked = true;
                    if (iLoadProfile_Light == 25) RBtnRainDropBrightness_25.IsChecked = true;
                    if (iLoadProfile_Light == 50) RBtnRainDropBrightness_50.IsChecked = true;
                    if (iLoadProfile_Light == 75) RBtnRainDropBrightness_75.IsChecked = true;
                    if (iLoadProfile_Light == 100) RBtnRainDropBrightness_100.IsChecked = true;

                    // RainDrop duration codes: 11 Long, 8 Medium, 5 Short. A stored 2, which
                    // checks Long in Breathing, checks nothing here.
                    if (iLoadProfile_Speed == 11) RbtnSpeedLong_DURATION_RainDrop.IsChecked = true;
                    if (iLoadProfile_Speed == 8) RbtnSpeedMedium_DURATION_RainDrop.IsChecked = true;
                    if (iLoadProfile_Speed == 5) RbtnSpeedShort_DURATION_RainDrop.IsChecked = true;
                    break;
            }
            // Set only when the method finishes, including when the effect index matches no case.
            // If any conversion above throws, the flag is not set by this call.
            m_bLoadProfile = true;
        }
    }
}
