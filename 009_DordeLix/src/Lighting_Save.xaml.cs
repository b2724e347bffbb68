/*
 * Restores the lighting page from the saved profile. LoadProfile first clears the effect combo
 * box, then reads the shared Lighting values (effect, speed, brightness, random-color flag,
 * direction, width) through the IniHelper singleton. It selects the stored effect and runs one
 * switch case, which reads that effect's own section. Each case pushes colors into the effect's R,
 * G and B channel controls, the m_setting arrays and the swatch button backgrounds, then checks
 * the radio buttons that match the stored numbers. Several cases also write default colors back
 * into the profile for the color mode not in use, and m_bLoadProfile is set once the switch ends.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using System.Windows.Forms;

namespace DordeLix
{
    /// <summary>
    /// Lighting.xaml 的交互逻辑
    /// </summary>
    public partial class Lighting : System.Windows.Controls.UserControl
    {
        
        /// <summary>
        /// Rebuilds the lighting controls and m_setting from the profile. Every stored value is
        /// parsed with Convert.ToInt32, so each key read here must hold a numeric string, or a
        /// FormatException leaves the method before m_bLoadProfile is set. Every color channel that
        /// reaches Convert.ToByte must lie in 0..255, or an OverflowException is thrown.
        /// </summary>
        public void LoadProfile()
        {
            // Clearing the selection first means that assigning the stored index later is a real
            // change for the combo box, as long as that index is not -1. WPF then raises
            // SelectionChanged even when the saved effect equals the one already shown.
            cbEffect.SelectedIndex = -1;

            // The flag is raised before LoadDefaultColorPicker runs, so that call and anything it
            // sets off see it as true.
            m_bColorPicker = true;

            // The argument is always -1 here, because SelectedIndex was cleared two lines above.
            // It is not the effect about to be loaded.
            LoadDefaultColorPicker(cbEffect.SelectedIndex);



            EffectModeData[] effectMode = new EffectModeData[5];

            for (int inT1 = 0; inT1 < 5; inT1++)
                effectMode[inT1] = new EffectModeData();

            // These five values are read once and shared by every effect case, and each case
            // interprets speed with its own scale. For example, Breathing uses 0/1/2, Wave uses
            // 4/9/14 and RainDrop uses 5/8/11.
            int inT_speed = Convert.ToInt32(IniHelper.getInstance().getProfile("Lighting", "Speed"));
            // The value is stored under the key "Lightness" and is treated as brightness. Every
            // case accepts only 0, 25, 50, 75 or 100; any other number leaves all brightness
            // buttons of that effect as they were.
            int inT_brightness = Convert.ToInt32(IniHelper.getInstance().getProfile("Lighting", "Lightness"));
            // A value of 1 puts most effects into random-color mode, which takes precedence over
            // their single and double color choices. Wave and Ripple also test for exactly 0, so
            // any other value selects neither of their modes.
            int inT_randomColor = Convert.ToInt32(IniHelper.getInstance().getProfile("Lighting", "RandColor"));
            int inT_direction = Convert.ToInt32(IniHelper.getInstance().getProfile("Lighting", "Direction"));
            int inT_width = Convert.ToInt32(IniHelper.getInstance().getProfile("Lighting", "Width"));



            // The stored index is compared against Data.LightEffect members cast to int. The item
            // order of cbEffect must therefore follow that enum, or a saved effect would load the
            // wrong section.
            cbEffect.SelectedIndex = Convert.ToInt32(IniHelper.getInstance().getProfile("Lighting", "Effect"));

            // The switch reads SelectedIndex back from the combo box rather than using the raw INI
            // value. It has no default branch, so an index that matches no case loads no effect
            // settings but still reaches m_bLoadProfile at the end.
            switch (cbEffect.SelectedIndex)
            {
                // Static reads one RGB color from the "Static" section and brightness only. No
                // speed, direction or width applies to it.
                case (int)Data.LightEffect.Static:
                    int inT_Color_R = Convert.ToInt32(IniHelper.getInstance().getProfile("Static", "colorR"));
                    int inT_Color_G = Convert.ToInt32(IniHelper.getInstance().getProfile("Static", "colorG"));
                    int inT_Color_B = Convert.ToInt32(IniHelper.getInstance().getProfile("Static", "colorB"));

                    // All three channel flags are set before any value is written and are cleared
                    // only after the HSL and slider updates. Every write in between happens while
                    // they are true.
                    ucColorR_Static.bDoNotTriggerTextChange = true;
                    ucColorG_Static.bDoNotTriggerTextChange = true;
                    ucColorB_Static.bDoNotTriggerTextChange = true;

                    // The channel controls receive the raw stored numbers. The HSL step below then
                    // reads them back from the controls.
                    ucColorR_Static.setValue(inT_Color_R);
                    ucColorG_Static.setValue(inT_Color_G);
                    ucColorB_Static.setValue(inT_Color_B);

                    // The inputs are taken from tbColor.Text of each channel control, not from the
                    // local variables. They match the stored color only as far as setValue updates
                    // that text.
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Static.tbColor.Text), Convert.ToInt32(ucColorG_Static.tbColor.Text), Convert.ToInt32(ucColorB_Static.tbColor.Text));
                    // Static is the only case that also feeds the color to a color picker
                    // control's RGBtoHSL. It passes getValue() of each channel rather than the
                    // text.
                    ucColorPicker_Static.RGBtoHSL(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());
                    // GradientSlider runs after the HSL parameters are set, so it works from the
                    // color just loaded. Every case keeps this order.
                    GradientSlider();

                    // Clearing the flags only after every programmatic write means that user edits
                    // from here on are handled normally by the channel controls.
                    ucColorR_Static.bDoNotTriggerTextChange = false;
                    ucColorG_Static.bDoNotTriggerTextChange = false;
                    ucColorB_Static.bDoNotTriggerTextChange = false;

                    // The five brightness checks are independent ifs rather than a chain. At most
                    // one can match because the values differ, and a value such as 30 checks
                    // nothing.
                    if (inT_brightness == 0)
                        RBtnStaticBrightness_0.IsChecked = true;

                    if (inT_brightness == 25)
                        RBtnStaticBrightness_25.IsChecked = true;

                    if (inT_brightness == 50)
                        RBtnStaticBrightness_50.IsChecked = true;

                    if (inT_brightness == 75)
                        RBtnStaticBrightness_75.IsChecked = true;

                    if (inT_brightness == 100)
                        RBtnStaticBrightness_100.IsChecked = true;

                    break;

                // Breathing has three color modes: random, single and double. Random is decided by
                // the shared RandColor flag, and single versus double by the section's own
                // "Single" key.
                case (int)Data.LightEffect.Breathing:
                    // The Single, single-color and both double-color values are all read before
                    // any setProfile call below. The defaults written later therefore do not
                    // affect what this load uses.
                    int inT_Single = Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "Single"));
                    int inT_colorR = Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "colorR"));
                    int inT_colorG = Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "colorG"));
                    int inT_colorB = Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "colorB"));

                    // The double-color pair uses the keys Color_Double01_* and Color_Double02_*.
                    // Only the first of the two is ever shown in the channel controls.
                    int inT_Color01_R = Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "Color_Double01_R"));
                    int inT_Color01_G = Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "Color_Double01_G"));
                    int inT_Color01_B = Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "Color_Double01_B"));

                    int inT_Color02_R = Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "Color_Double02_R"));
                    int inT_Color02_G = Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "Color_Double02_G"));
                    int inT_Color02_B = Convert.ToInt32(IniHelper.getInstance().getProfile("Breathing", "Color_Double02_B"));
                    
                    // These flags bracket all Breathing writes, including the random branch, where
                    // no channel value is written at all.
                    ucColorR_Breathing.bDoNotTriggerTextChange = true;
                    ucColorG_Breathing.bDoNotTriggerTextChange = true;
                    ucColorB_Breathing.bDoNotTriggerTextChange = true;

                    // In random mode no color is pushed into the controls or m_setting. The
                    // SetHSLParamsFromRGB call after this block then works on whatever the channel
                    // text boxes already hold.
                    if (inT_randomColor == 1)
                    {
                        RbtnRandom_Breathing.IsChecked = true;
                    }
                    else
                    {
                        // Any value other than 1 in "Single", including a missing 0, selects the
                        // double-color branch.
                        if (inT_Single == 1)
                        {
                            RbtnSingle_Breathing.IsChecked = true;

                            // Single mode fills the channel controls and
                            // m_setting.BreathingColor_Single with the same stored color. Its
                            // slots are 0 for R, 1 for G and 2 for B.
                            ucColorR_Breathing.setValue(inT_colorR);
                            ucColorG_Breathing.setValue(inT_colorG);
                            ucColorB_Breathing.setValue(inT_colorB);

                            m_setting.BreathingColor_Single[0] = inT_colorR;
                            m_setting.BreathingColor_Single[1] = inT_colorG;
                            m_setting.BreathingColor_Single[2] = inT_colorB;

                            // The swatch background is built from the stored channels with
                            // Convert.ToByte. A stored 300, for example, throws OverflowException
                            // here.
                            RbtnSingleColor_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(inT_colorR), Convert.ToByte(inT_colorG), Convert.ToByte(inT_colorB)));

                            // While loading a single-color profile, the double-color keys are
                            // overwritten with fixed values: slot 1 becomes 0,0,255 and slot 2
                            // becomes 227,170,0. A later switch to double mode then starts from
                            // these.
                            IniHelper.getInstance().setProfile("Breathing", "Color_Double01_R", Convert.ToString(0));
                            IniHelper.getInstance().setProfile("Breathing", "Color_Double01_G", Convert.ToString(0));
                            IniHelper.getInstance().setProfile("Breathing", "Color_Double01_B", Convert.ToString(255));

                            IniHelper.getInstance().setProfile("Breathing", "Color_Double02_R", Convert.ToString(227));
                            IniHelper.getInstance().setProfile("Breathing", "Color_Double02_G", Convert.ToString(170));
                            IniHelper.getInstance().setProfile("Breathing", "Color_Double02_B", Convert.ToString(0));
                        }
                        else
                        {
                            // Double mode checks both the mode button and the first color slot.
                            // The channel controls that follow therefore edit slot 1.
                            RbtnDouble_Breathing.IsChecked = true;
                            RbtnDoubleColor01_Breathing.IsChecked = true;

                            // The slot-1 color is written twice, through setValue and directly
                            // into tbColor.Text. This way the text read by SetHSLParamsFromRGB
                            // below holds these numbers.
                            ucColorR_Breathing.setValue(inT_Color01_R);
                            ucColorG_Breathing.setValue(inT_Color01_G);
                            ucColorB_Breathing.setValue(inT_Color01_B);

                            ucColorR_Breathing.tbColor.Text = Convert.ToString(inT_Color01_R);
                            ucColorG_Breathing.tbColor.Text = Convert.ToString(inT_Color01_G);
                            ucColorB_Breathing.tbColor.Text = Convert.ToString(inT_Color01_B);

                            // Both slots go into m_setting, but only slot 1 is shown in the
                            // channel controls. Slot 2 is visible only as the second swatch's
                            // background.
                            m_setting.BreathingColor_Double01[0] = inT_Color01_R;
                            m_setting.BreathingColor_Double01[1] = inT_Color01_G;
                            m_setting.BreathingColor_Double01[2] = inT_Color01_B;

                            m_setting.BreathingColor_Double02[0] = inT_Color02_R;
                            m_setting.BreathingColor_Double02[1] = inT_Color02_G;
                            m_setting.BreathingColor_Double02[2] = inT_Color02_B;

                            // Each swatch is painted with its own slot color. For example, stored
                            // slot values 255,0,0 and 0,255,0 give a red first swatch and a green
                            // second one.
                            RbtnDoubleColor01_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(inT_Color01_R), Convert.ToByte(inT_Color01_G), Convert.ToByte(inT_Color01_B)));
                            RbtnDoubleColor02_Breathing.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(inT_Color02_R), Convert.ToByte(inT_Color02_G), Convert.ToByte(inT_Color02_B)));

                            // Loading a double-color profile resets the single-color keys to
                            // 0,0,255. This mirrors the single branch, which resets the double
                            // keys.
                            IniHelper.getInstance().setProfile("Breathing", "colorR", Convert.ToString(0));
                            IniHelper.getInstance().setProfile("Breathing", "colorG", Convert.ToString(0));
                            IniHelper.getInstance().setProfile("Breathing", "colorB", Convert.ToString(255));
                        }
                    }

                    // This runs for all three modes. In random mode it uses the existing text box
                    // contents, because nothing above wrote to them.
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Breathing.tbColor.Text), Convert.ToInt32(ucColorG_Breathing.tbColor.Text), Convert.ToInt32(ucColorB_Breathing.tbColor.Text));
                    GradientSlider();

                    // The flags are cleared only after the HSL and slider updates, so those
                    // updates run while text-change handling is still marked off.
                    ucColorR_Breathing.bDoNotTriggerTextChange = false;
                    ucColorG_Breathing.bDoNotTriggerTextChange = false;
                    ucColorB_Breathing.bDoNotTriggerTextChange = false;

                    if (inT_brightness == 0)
                        RBtnBreathingBrightness_0.IsChecked = true;

                    if (inT_brightness == 25)
                        RBtnBreathingBrightness_25.IsChecked = true;

                    if (inT_brightness == 50)
                        RBtnBreathingBrightness_50.IsChecked = true;

                    if (inT_brightness == 75)
                        RBtnBreathingBrightness_75.IsChecked = true;

                    if (inT_brightness == 100)
                        RBtnBreathingBrightness_100.IsChecked = true;

                    // Breathing speed uses 2 for Long, 1 for Medium and 0 for Short. Values
                    // outside these three check no speed button.
                    if (inT_speed == 2)
                        RbtnSpeedLong_DURATION_Breathing.IsChecked = true;

                    if (inT_speed == 1)
                        RbtnSpeedMedium_DURATION_Breathing.IsChecked = true;

                    if (inT_speed == 0)
                        RbtnSpeedShort_DURATION_Breathing.IsChecked = true;

                    break;
                // ColorCycle stores no colors of its own. Only brightness and speed are restored,
                // and no channel flags are touched.
                case (int)Data.LightEffect.ColorCycle:
                    if (inT_brightness == 0)
                        RBtnColorCycleBrightness_0.IsChecked = true;

                    if (inT_brightness == 25)
                        RBtnColorCycleBrightness_25.IsChecked = true;

                    if (inT_brightness == 50)
                        RBtnColorCycleBrightness_50.IsChecked = true;

                    if (inT_brightness == 75)
                        RBtnColorCycleBrightness_75.IsChecked = true;

                    if (inT_brightness == 100)
                        RBtnColorCycleBrightness_100.IsChecked = true;

                    // ColorCycle speed uses 4 for Slow, 2 for Medium and 0 for Fast. The odd
                    // values 1 and 3 check nothing.
                    if (inT_speed == 4)
                        RbtnSpeedSlow_ColorCycle.IsChecked = true;

                    if (inT_speed == 2)
                        RbtnSpeedMedium_ColorCycle.IsChecked = true;

                    if (inT_speed == 0)
                        RbtnSpeedFast_ColorCycle.IsChecked = true;

                    break;
                    
                // Wave and Ripple read the same "SeparateLocation" and "Wave&Ripple" sections.
                // Both effects therefore load one shared pattern and one shared color set.
                case (int)Data.LightEffect.Wave:
                    // Count and index are kept in class fields rather than locals. They stay
                    // available after this method and are passed to ColorPattern_LoadProfile
                    // below.
                    iLoadProfile_PatternCount = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateCount"));
                    iLoadProfile_PatternIndex = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "PatternIndex"));

                    // Keys are one-based, from SeparateLocation1 to SeparateLocation7, while the
                    // array is zero-based. SeparateLocation1 goes to slot 0 and SeparateLocation7
                    // to slot 6.
                    m_setting.SeparateLocation[0] = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation1"));
                    m_setting.SeparateLocation[1] = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation2"));
                    m_setting.SeparateLocation[2] = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation3"));
                    m_setting.SeparateLocation[3] = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation4"));
                    m_setting.SeparateLocation[4] = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation5"));
                    m_setting.SeparateLocation[5] = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation6"));
                    m_setting.SeparateLocation[6] = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateLocation7"));

                    // SeparateColor is filled as seven rows of R, G, B. Key ColorNN maps to row
                    // NN-1, so Color01_* fills row 0 and Color07_* fills row 6.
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

                    // The flags bracket only the random and single branches.
                    // ColorPattern_LoadProfile is called after they are cleared.
                    ucColorR_Wave.bDoNotTriggerTextChange = true;
                    ucColorG_Wave.bDoNotTriggerTextChange = true;
                    ucColorB_Wave.bDoNotTriggerTextChange = true;

                    // Unlike Breathing, the else branch requires RandColor to be exactly 0. A
                    // value such as 2 checks neither Random nor Single.
                    if (inT_randomColor == 1)
                    {
                        RbtnRandom_Wave.IsChecked = true;
                    }
                    
                    else if (inT_randomColor == 0)
                    {
                        // Single
                        RbtnSingle_Wave.IsChecked = true;

                        // Single mode shows row 0 of SeparateColor, the Color01 entries, in the
                        // channel controls. The other six rows stay only in m_setting.
                        ucColorR_Wave.setValue(Convert.ToInt32(m_setting.SeparateColor[0, 0]));
                        ucColorG_Wave.setValue(Convert.ToInt32(m_setting.SeparateColor[0, 1]));
                        ucColorB_Wave.setValue(Convert.ToInt32(m_setting.SeparateColor[0, 2]));

                        // The HSL and slider refresh sits inside the single branch. In random mode
                        // Wave leaves them untouched, unlike the single-or-double effects.
                        SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Wave.tbColor.Text), Convert.ToInt32(ucColorG_Wave.tbColor.Text), Convert.ToInt32(ucColorB_Wave.tbColor.Text));
                        GradientSlider();
                    }

                    // The flags are cleared before ColorPattern_LoadProfile runs. Any channel
                    // writes it makes are therefore not covered by them.
                    ucColorR_Wave.bDoNotTriggerTextChange = false;
                    ucColorG_Wave.bDoNotTriggerTextChange = false;
                    ucColorB_Wave.bDoNotTriggerTextChange = false;

                    // The call receives the effect index plus the pattern count and index read
                    // above. It runs after SeparateLocation and SeparateColor are filled, so it
                    // can use both.
                    ColorPattern_LoadProfile(cbEffect.SelectedIndex, iLoadProfile_PatternCount, iLoadProfile_PatternIndex);                    

                    if (inT_brightness == 0)
                        RBtnWaveBrightness_0.IsChecked = true;

                    if (inT_brightness == 25)
                        RBtnWaveBrightness_25.IsChecked = true;

                    if (inT_brightness == 50)
                        RBtnWaveBrightness_50.IsChecked = true;

                    if (inT_brightness == 75)
                        RBtnWaveBrightness_75.IsChecked = true;

                    if (inT_brightness == 100)
                        RBtnWaveBrightness_100.IsChecked = true;


                    // Wave speed uses 14 for Slow, 9 for Medium and 4 for Fast. These numbers
                    // differ from the 0/1/2 scale of Ripple, which reads the same Speed key.
                    if (inT_speed == 14)
                        RbtnSpeedSlow_Wave.IsChecked = true;

                    if (inT_speed == 9)
                        RbtnSpeedMedium_Wave.IsChecked = true;

                    if (inT_speed == 4)
                        RbtnSpeedFast_Wave.IsChecked = true;


                    // Direction values 0 through 8 each map to one button: 6 Up, 2 Down, 0 Right,
                    // 4 Left, 3 RbtnDiractionDl_Wave, 1 RbtnDiractionDr_Wave, 7
                    // RbtnDiractionUr_Wave, 5 RbtnDiractionUl_Wave and 8 Split.
                    if (inT_direction == 6)
                        RbtnDiractionUp_Wave.IsChecked = true;

                    if (inT_direction == 2)
                        RbtnDiractionDown_Wave.IsChecked = true;

                    if (inT_direction == 0)
                        RbtnDiractionRight_Wave.IsChecked = true;

                    if (inT_direction == 4)
                        RbtnDiractionLeft_Wave.IsChecked = true;

                    if (inT_direction == 3)
                        RbtnDiractionDl_Wave.IsChecked = true;

                    if (inT_direction == 1)
                        RbtnDiractionDr_Wave.IsChecked = true;

                    if (inT_direction == 7)
                        RbtnDiractionUr_Wave.IsChecked = true;

                    if (inT_direction == 5)
                        RbtnDiractionUl_Wave.IsChecked = true;

                    if (inT_direction == 8)
                        RbtnDiractionSplit_Wave.IsChecked = true;


                    // Width 0, 1 and 2 check RbtnWidthNarrow_Wave, RbtnWidthMedium_Wave and
                    // RbtnWidthWidth_Wave. Ripple uses the same three values.
                    if (inT_width == 0)
                        RbtnWidthNarrow_Wave.IsChecked = true;

                    if (inT_width == 1)
                        RbtnWidthMedium_Wave.IsChecked = true;

                    if (inT_width == 2)
                        RbtnWidthWidth_Wave.IsChecked = true;

                    break;

                // Reactive follows the Breathing structure exactly, with the "Reactive" section,
                // its own controls and the m_setting.ReactiveColor_* arrays.
                case (int)Data.LightEffect.Reactive:
                    int inT_Reactive_Single = Convert.ToInt32(IniHelper.getInstance().getProfile("Reactive", "Single"));
                    int inT_Reactive_colorR = Convert.ToInt32(IniHelper.getInstance().getProfile("Reactive", "colorR"));
                    int inT_Reactive_colorG = Convert.ToInt32(IniHelper.getInstance().getProfile("Reactive", "colorG"));
                    int inT_Reactive_colorB = Convert.ToInt32(IniHelper.getInstance().getProfile("Reactive", "colorB"));

                    int inT_Reactive_Color01_R = Convert.ToInt32(IniHelper.getInstance().getProfile("Reactive", "Color_Double01_R"));
                    int inT_Reactive_Color01_G = Convert.ToInt32(IniHelper.getInstance().getProfile("Reactive", "Color_Double01_G"));
                    int inT_Reactive_Color01_B = Convert.ToInt32(IniHelper.getInstance().getProfile("Reactive", "Color_Double01_B"));

                    int inT_Reactive_Color02_R = Convert.ToInt32(IniHelper.getInstance().getProfile("Reactive", "Color_Double02_R"));
                    int inT_Reactive_Color02_G = Convert.ToInt32(IniHelper.getInstance().getProfile("Reactive", "Color_Double02_G"));
                    int inT_Reactive_Color02_B = Convert.ToInt32(IniHelper.getInstance().getProfile("Reactive", "Color_Double02_B"));

                    ucColorR_Reactive.bDoNotTriggerTextChange = true;
                    ucColorG_Reactive.bDoNotTriggerTextChange = true;
                    ucColorB_Reactive.bDoNotTriggerTextChange = true;

                    // As with Breathing, random mode writes no color anywhere. The HSL refresh
                    // below then uses the current text box contents.
                    if (inT_randomColor == 1)
                    {
                        RbtnRandom_Reactive.IsChecked = true;
                    }
                    else
                    {
                        // A "Single" value of 1 picks the single color; every other value falls
                        // through to double mode.
                        if (inT_Reactive_Single == 1)
                        {
                            RbtnSingle_Reactive.IsChecked = true;

                            ucColorR_Reactive.setValue(inT_Reactive_colorR);
                            ucColorG_Reactive.setValue(inT_Reactive_colorG);
                            ucColorB_Reactive.setValue(inT_Reactive_colorB);

                            m_setting.ReactiveColor_Single[0] = inT_Reactive_colorR;
                            m_setting.ReactiveColor_Single[1] = inT_Reactive_colorG;
                            m_setting.ReactiveColor_Single[2] = inT_Reactive_colorB;

                            RbtnSingleColor_Reactive.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(inT_Reactive_colorR), Convert.ToByte(inT_Reactive_colorG), Convert.ToByte(inT_Reactive_colorB)));

                            // The single branch overwrites the Reactive double keys with 0,0,255
                            // and 227,170,0, the same defaults Breathing uses.
                            IniHelper.getInstance().setProfile("Reactive", "Color_Double01_R", Convert.ToString(0));
                            IniHelper.getInstance().setProfile("Reactive", "Color_Double01_G", Convert.ToString(0));
                            IniHelper.getInstance().setProfile("Reactive", "Color_Double01_B", Convert.ToString(255));

                            IniHelper.getInstance().setProfile("Reactive", "Color_Double02_R", Convert.ToString(227));
                            IniHelper.getInstance().setProfile("Reactive", "Color_Double02_G", Convert.ToString(170));
                            IniHelper.getInstance().setProfile("Reactive", "Color_Double02_B", Convert.ToString(0));
                        }
                        else
                        {
                            // The double branch checks the mode and the first slot. It shows slot
                            // 1 in the channel controls and keeps both slots in m_setting.
                            RbtnDouble_Reactive.IsChecked = true;
                            RbtnDoubleColor01_Reactive.IsChecked = true;

                            ucColorR_Reactive.setValue(inT_Reactive_Color01_R);
                            ucColorG_Reactive.setValue(inT_Reactive_Color01_G);
                            ucColorB_Reactive.setValue(inT_Reactive_Color01_B);

                            ucColorR_Reactive.tbColor.Text = Convert.ToString(inT_Reactive_Color01_R);
                            ucColorG_Reactive.tbColor.Text = Convert.ToString(inT_Reactive_Color01_G);
                            ucColorB_Reactive.tbColor.Text = Convert.ToString(inT_Reactive_Color01_B);

                            m_setting.ReactiveColor_Double01[0] = inT_Reactive_Color01_R;
                            m_setting.ReactiveColor_Double01[1] = inT_Reactive_Color01_G;
                            m_setting.ReactiveColor_Double01[2] = inT_Reactive_Color01_B;

                            m_setting.ReactiveColor_Double02[0] = inT_Reactive_Color02_R;
                            m_setting.ReactiveColor_Double02[1] = inT_Reactive_Color02_G;
                            m_setting.ReactiveColor_Double02[2] = inT_Reactive_Color02_B;

                            RbtnDoubleColor01_Reactive.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(inT_Reactive_Color01_R), Convert.ToByte(inT_Reactive_Color01_G), Convert.ToByte(inT_Reactive_Color01_B)));
                            RbtnDoubleColor02_Reactive.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(inT_Reactive_Color02_R), Convert.ToByte(inT_Reactive_Color02_G), Convert.ToByte(inT_Reactive_Color02_B)));

                            // Loading double mode resets the Reactive single-color keys to
                            // 0,0,255.
                            IniHelper.getInstance().setProfile("Reactive", "colorR", Convert.ToString(0));
                            IniHelper.getInstance().setProfile("Reactive", "colorG", Convert.ToString(0));
                            IniHelper.getInstance().setProfile("Reactive", "colorB", Convert.ToString(255));
                        }
                    }

                    // Runs for every Reactive mode, reading the channel text boxes after the
                    // branch above has or has not filled them.
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Reactive.tbColor.Text), Convert.ToInt32(ucColorG_Reactive.tbColor.Text), Convert.ToInt32(ucColorB_Reactive.tbColor.Text));
                    GradientSlider();

                    ucColorR_Reactive.bDoNotTriggerTextChange = false;
                    ucColorG_Reactive.bDoNotTriggerTextChange = false;
                    ucColorB_Reactive.bDoNotTriggerTextChange = false;

                    if (inT_brightness == 0)
                        RBtnReactiveBrightness_0.IsChecked = true;

                    if (inT_brightness == 25)
                        RBtnReactiveBrightness_25.IsChecked = true;

                    if (inT_brightness == 50)
                        RBtnReactiveBrightness_50.IsChecked = true;

                    if (inT_brightness == 75)
                        RBtnReactiveBrightness_75.IsChecked = true;

                    if (inT_brightness == 100)
                        RBtnReactiveBrightness_100.IsChecked = true;


                    // Reactive speed uses 2 for Long, 1 for Medium and 0 for Short, the same scale
                    // as Breathing.
                    if (inT_speed == 2)
                        RbtnSpeedLong_DURATION_Reactive.IsChecked = true;

                    if (inT_speed == 1)
                        RbtnSpeedMedium_DURATION_Reactive.IsChecked = true;

                    if (inT_speed == 0)
                        RbtnSpeedShort_DURATION_Reactive.IsChecked = true;

                    break;

                // Ripple repeats the Wave loading of pattern count, index, seven locations and
                // seven colors from the shared sections.
                case (int)Data.LightEffect.Ripple:
                    iLoadProfile_PatternCount = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "SeparateCount"));
                    iLoadProfile_PatternIndex = Convert.ToInt32(IniHelper.getInstance().getProfile("SeparateLocation", "PatternIndex"));

                    // One-based keys map to zero-based slots here too. SeparateLocation1 fills
                    // index 0.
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

                    ucColorR_Ripple.bDoNotTriggerTextChange = true;
                    ucColorG_Ripple.bDoNotTriggerTextChange = true;
                    ucColorB_Ripple.bDoNotTriggerTextChange = true;

                    // RandColor must be exactly 1 for Random or exactly 0 for Single. Other values
                    // check neither button and skip the HSL refresh.
                    if (inT_randomColor == 1)
                    {
                        RbtnRandom_Ripple.IsChecked = true;
                    }
                    else if (inT_randomColor == 0)
                    {
                        // Single
                        RbtnSingle_Ripple.IsChecked = true;

                        // Row 0 of SeparateColor, the Color01 keys, becomes the Ripple channel
                        // color in single mode.
                        ucColorR_Ripple.setValue(Convert.ToInt32(m_setting.SeparateColor[0, 0]));
                        ucColorG_Ripple.setValue(Convert.ToInt32(m_setting.SeparateColor[0, 1]));
                        ucColorB_Ripple.setValue(Convert.ToInt32(m_setting.SeparateColor[0, 2]));

                        SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Ripple.tbColor.Text), Convert.ToInt32(ucColorG_Ripple.tbColor.Text), Convert.ToInt32(ucColorB_Ripple.tbColor.Text));
                        GradientSlider();
                    }

                    ucColorR_Ripple.bDoNotTriggerTextChange = false;
                    ucColorG_Ripple.bDoNotTriggerTextChange = false;
                    ucColorB_Ripple.bDoNotTriggerTextChange = false;

                    // As in Wave, the pattern is restored after the channel flags are cleared,
                    // with the count and index held in the class fields.
                    ColorPattern_LoadProfile(cbEffect.SelectedIndex, iLoadProfile_PatternCount, iLoadProfile_PatternIndex);

                    if (inT_brightness == 0)
                        RBtnRippleBrightness_0.IsChecked = true;

                    if (inT_brightness == 25)
                        RBtnRippleBrightness_25.IsChecked = true;

                    if (inT_brightness == 50)
                        RBtnRippleBrightness_50.IsChecked = true;

                    if (inT_brightness == 75)
                        RBtnRippleBrightness_75.IsChecked = true;

                    if (inT_brightness == 100)
                        RBtnRippleBrightness_100.IsChecked = true;


                    // Ripple speed uses 2 for Slow, 1 for Medium and 0 for Fast. There is no
                    // direction setting for this effect.
                    if (inT_speed == 2)
                        RbtnSpeedSlow_Ripple.IsChecked = true;

                    if (inT_speed == 1)
                        RbtnSpeedMedium_Ripple.IsChecked = true;

                    if (inT_speed == 0)
                        RbtnSpeedFast_Ripple.IsChecked = true;


                    // Width uses the same 0/1/2 mapping as Wave.
                    if (inT_width == 0)
                        RbtnWidthNarrow_Ripple.IsChecked = true;

                    if (inT_width == 1)
                        RbtnWidthMedium_Ripple.IsChecked = true;

                    if (inT_width == 2)
                        RbtnWidthWidth_Ripple.IsChecked = true;

                    break;

                // StarryNight has two independent parts: a sky (background) that is off or a
                // single color, and stars that are random, single or double.
                case (int)Data.LightEffect.StarryNight:
                    // "Off" is read before the star colors and decides the sky alone. The
                    // RandColor flag has no effect on it.
                    int inT_Off = Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "Off"));

                    int inT_Background_R = Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "BackgroundR"));
                    int inT_Background_G = Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "BackgroundG"));
                    int inT_Background_B = Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "BackgroundB"));

                    int inT_StarryNight_Single = Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "Single"));
                    int inT_StarryNight_colorR = Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "colorR"));
                    int inT_StarryNight_colorG = Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "colorG"));
                    int inT_StarryNight_colorB = Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "colorB"));

                    int inT_StarryNight_Color01_R = Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "Color_Double01_R"));
                    int inT_StarryNight_Color01_G = Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "Color_Double01_G"));
                    int inT_StarryNight_Color01_B = Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "Color_Double01_B"));

                    int inT_StarryNight_Color02_R = Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "Color_Double02_R"));
                    int inT_StarryNight_Color02_G = Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "Color_Double02_G"));
                    int inT_StarryNight_Color02_B = Convert.ToInt32(IniHelper.getInstance().getProfile("StarryNight", "Color_Double02_B"));

                    ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                    ucColorG_StarryNight.bDoNotTriggerTextChange = true;
                    ucColorB_StarryNight.bDoNotTriggerTextChange = true;

                    // With Off equal to 1 the sky color is neither loaded nor painted.
                    // m_setting.StarryNight_Sky keeps whatever it held before.
                    if (inT_Off == 1)
                    {
                        RbtnOff_SkyStarryNight.IsChecked = true;
                    }
                    else
                    {
                        RbtnSingle_SkyStarryNight.IsChecked = true;

                        // The sky color goes to m_setting.StarryNight_Sky from the BackgroundR,
                        // BackgroundG and BackgroundB keys, never to the channel controls.
                        m_setting.StarryNight_Sky[0] = inT_Background_R;
                        m_setting.StarryNight_Sky[1] = inT_Background_G;
                        m_setting.StarryNight_Sky[2] = inT_Background_B;

                        // The sky swatch is painted from the background color. A stored background
                        // outside 0..255 throws in Convert.ToByte.
                        RbtnSingleColor_StarsStarryNight_Sky.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(inT_Background_R), Convert.ToByte(inT_Background_G), Convert.ToByte(inT_Background_B)));
                    }

                    // Random mode for the stars leaves the star controls and the StarryNight_Stars
                    // arrays unchanged.
                    if (inT_randomColor == 1)
                    {
                        RbtnRandom_StarStarryNight.IsChecked = true;
                    }
                    else
                    {
                        // For the stars, the single-color button is both the mode selector and the
                        // swatch that is painted below.
                        if (inT_StarryNight_Single == 1)
                        {
                            RbtnSingleColor_StarsStarryNight_Stars.IsChecked = true;

                            ucColorR_StarryNight.setValue(inT_StarryNight_colorR);
                            ucColorG_StarryNight.setValue(inT_StarryNight_colorG);
                            ucColorB_StarryNight.setValue(inT_StarryNight_colorB);

                            m_setting.StarryNight_Stars_Single[0] = inT_StarryNight_colorR;
                            m_setting.StarryNight_Stars_Single[1] = inT_StarryNight_colorG;
                            m_setting.StarryNight_Stars_Single[2] = inT_StarryNight_colorB;

                            RbtnSingleColor_StarsStarryNight_Stars.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(inT_StarryNight_colorR), Convert.ToByte(inT_StarryNight_colorG), Convert.ToByte(inT_StarryNight_colorB)));

                            // StarryNight's double-color defaults differ from Breathing's: slot 1
                            // becomes 227,0,170 and slot 2 becomes 227,170,0.
                            IniHelper.getInstance().setProfile("StarryNight", "Color_Double01_R", Convert.ToString(227));
                            IniHelper.getInstance().setProfile("StarryNight", "Color_Double01_G", Convert.ToString(0));
                            IniHelper.getInstance().setProfile("StarryNight", "Color_Double01_B", Convert.ToString(170));

                            IniHelper.getInstance().setProfile("StarryNight", "Color_Double02_R", Convert.ToString(227));
                            IniHelper.getInstance().setProfile("StarryNight", "Color_Double02_G", Convert.ToString(170));
                            IniHelper.getInstance().setProfile("StarryNight", "Color_Double02_B", Convert.ToString(0));
                        }
                        else
                        {
                            // The double branch checks the mode and the first slot. Slot 1 appears
                            // in the channel controls and both slots go to m_setting.
                            RbtnDouble_StarsStarryNight.IsChecked = true;
                            RbtnDoubleColor01_StarsStarryNight.IsChecked = true;

                            ucColorR_StarryNight.setValue(inT_StarryNight_Color01_R);
                            ucColorG_StarryNight.setValue(inT_StarryNight_Color01_G);
                            ucColorB_StarryNight.setValue(inT_StarryNight_Color01_B);

                            ucColorR_StarryNight.tbColor.Text = Convert.ToString(inT_StarryNight_Color01_R);
                            ucColorG_StarryNight.tbColor.Text = Convert.ToString(inT_StarryNight_Color01_G);
                            ucColorB_StarryNight.tbColor.Text = Convert.ToString(inT_StarryNight_Color01_B);

                            m_setting.StarryNight_Stars_Double01[0] = inT_StarryNight_Color01_R;
                            m_setting.StarryNight_Stars_Double01[1] = inT_StarryNight_Color01_G;
                            m_setting.StarryNight_Stars_Double01[2] = inT_StarryNight_Color01_B;

                            m_setting.StarryNight_Stars_Double02[0] = inT_StarryNight_Color02_R;
                            m_setting.StarryNight_Stars_Double02[1] = inT_StarryNight_Color02_G;
                            m_setting.StarryNight_Stars_Double02[2] = inT_StarryNight_Color02_B;

                            RbtnDoubleColor01_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(inT_StarryNight_Color01_R), Convert.ToByte(inT_StarryNight_Color01_G), Convert.ToByte(inT_StarryNight_Color01_B)));
                            RbtnDoubleColor02_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(inT_StarryNight_Color02_R), Convert.ToByte(inT_StarryNight_Color02_G), Convert.ToByte(inT_StarryNight_Color02_B)));

                            // Loading double mode resets the StarryNight single-color keys to
                            // 0,0,255.
                            IniHelper.getInstance().setProfile("StarryNight", "colorR", Convert.ToString(0));
                            IniHelper.getInstance().setProfile("StarryNight", "colorG", Convert.ToString(0));
                            IniHelper.getInstance().setProfile("StarryNight", "colorB", Convert.ToString(255));
                        }
                    }

                    // Runs for every star mode. In random mode it works from the existing text box
                    // contents.
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_StarryNight.tbColor.Text), Convert.ToInt32(ucColorG_StarryNight.tbColor.Text), Convert.ToInt32(ucColorB_StarryNight.tbColor.Text));
                    GradientSlider();

                    ucColorR_StarryNight.bDoNotTriggerTextChange = false;
                    ucColorG_StarryNight.bDoNotTriggerTextChange = false;
                    ucColorB_StarryNight.bDoNotTriggerTextChange = false;

                    if (inT_brightness == 0)
                        RBtnStarryNightBrightness_0.IsChecked = true;

                    if (inT_brightness == 25)
                        RBtnStarryNightBrightness_25.IsChecked = true;

                    if (inT_brightness == 50)
                        RBtnStarryNightBrightness_50.IsChecked = true;

                    if (inT_brightness == 75)
                        RBtnStarryNightBrightness_75.IsChecked = true;

                    if (inT_brightness == 100)
                        RBtnStarryNightBrightness_100.IsChecked = true;


                    // StarryNight speed uses 2 for Long, 1 for Medium and 0 for Short.
                    if (inT_speed == 2)
                        RbtnSpeedLong_DURATION_StarryNight.IsChecked = true;

                    if (inT_speed == 1)
                        RbtnSpeedMedium_DURATION_StarryNight.IsChecked = true;

                    if (inT_speed == 0)
                        RbtnSpeedShort_DURATION_StarryNight.IsChecked = true;

                    break;

                // Quicksand stores six colors. Only the first is shown in the channel controls;
                // all six are painted as swatches.
                case (int)Data.LightEffect.Quicksand:
                    // The first color's keys carry an extra leading "i" (iQuicksandColor01_*),
                    // while colors 2 to 6 use QuicksandColorNN_*. The profile must use these exact
                    // spellings.
                    int inT_Quicksand_Color01_R = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "iQuicksandColor01_R"));
                    int inT_Quicksand_Color01_G = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "iQuicksandColor01_G"));
                    int inT_Quicksand_Color01_B = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "iQuicksandColor01_B"));

                    int inT_Quicksand_Color02_R = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor02_R"));
                    int inT_Quicksand_Color02_G = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor02_G"));
                    int inT_Quicksand_Color02_B = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor02_B"));

                    int inT_Quicksand_Color03_R = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor03_R"));
                    int inT_Quicksand_Color03_G = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor03_G"));
                    int inT_Quicksand_Color03_B = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor03_B"));

                    int inT_Quicksand_Color04_R = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor04_R"));
                    int inT_Quicksand_Color04_G = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor04_G"));
                    int inT_Quicksand_Color04_B = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor04_B"));

                    int inT_Quicksand_Color05_R = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor05_R"));
                    int inT_Quicksand_Color05_G = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor05_G"));
                    int inT_Quicksand_Color05_B = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor05_B"));

                    int inT_Quicksand_Color06_R = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor06_R"));
                    int inT_Quicksand_Color06_G = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor06_G"));
                    int inT_Quicksand_Color06_B = Convert.ToInt32(IniHelper.getInstance().getProfile("Quicksand", "QuicksandColor06_B"));

                    ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                    ucColorG_Quicksand.bDoNotTriggerTextChange = true;
                    ucColorB_Quicksand.bDoNotTriggerTextChange = true;

                    // Quicksand has no double mode. Any RandColor value other than 1 selects the
                    // single mode and loads all six colors.
                    if (inT_randomColor == 1)
                    {
                        RbtnRandom_Quicksand.IsChecked = true;
                    }
                    else
                    {
                        // There is no "Single" key for Quicksand; the non-random branch always
                        // checks RbtnSingle_Quicksand.
                        RbtnSingle_Quicksand.IsChecked = true;

                        ucColorR_Quicksand.setValue(inT_Quicksand_Color01_R);
                        ucColorG_Quicksand.setValue(inT_Quicksand_Color01_G);
                        ucColorB_Quicksand.setValue(inT_Quicksand_Color01_B);

                        // Each of the six colors goes to its own m_setting.QuicksandColorNN array
                        // as R, G, B in slots 0, 1 and 2.
                        m_setting.QuicksandColor01[0] = inT_Quicksand_Color01_R;
                        m_setting.QuicksandColor01[1] = inT_Quicksand_Color01_G;
                        m_setting.QuicksandColor01[2] = inT_Quicksand_Color01_B;

                        m_setting.QuicksandColor02[0] = inT_Quicksand_Color02_R;
                        m_setting.QuicksandColor02[1] = inT_Quicksand_Color02_G;
                        m_setting.QuicksandColor02[2] = inT_Quicksand_Color02_B;

                        m_setting.QuicksandColor03[0] = inT_Quicksand_Color03_R;
                        m_setting.QuicksandColor03[1] = inT_Quicksand_Color03_G;
                        m_setting.QuicksandColor03[2] = inT_Quicksand_Color03_B;

                        m_setting.QuicksandColor04[0] = inT_Quicksand_Color04_R;
                        m_setting.QuicksandColor04[1] = inT_Quicksand_Color04_G;
                        m_setting.QuicksandColor04[2] = inT_Quicksand_Color04_B;

                        m_setting.QuicksandColor05[0] = inT_Quicksand_Color05_R;
                        m_setting.QuicksandColor05[1] = inT_Quicksand_Color05_G;
                        m_setting.QuicksandColor05[2] = inT_Quicksand_Color05_B;

                        m_setting.QuicksandColor06[0] = inT_Quicksand_Color06_R;
                        m_setting.QuicksandColor06[1] = inT_Quicksand_Color06_G;
                        m_setting.QuicksandColor06[2] = inT_Quicksand_Color06_B;

                        // Each swatch button RbtnQuicksand_ColorN is painted with color N. Any
                        // channel above 255 in any of the six throws in Convert.ToByte.
                        RbtnQuicksand_Color1.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(inT_Quicksand_Color01_R), Convert.ToByte(inT_Quicksand_Color01_G), Convert.ToByte(inT_Quicksand_Color01_B)));
                        RbtnQuicksand_Color2.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(inT_Quicksand_Color02_R), Convert.ToByte(inT_Quicksand_Color02_G), Convert.ToByte(inT_Quicksand_Color02_B)));
                        RbtnQuicksand_Color3.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(inT_Quicksand_Color03_R), Convert.ToByte(inT_Quicksand_Color03_G), Convert.ToByte(inT_Quicksand_Color03_B)));
                        RbtnQuicksand_Color4.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(inT_Quicksand_Color04_R), Convert.ToByte(inT_Quicksand_Color04_G), Convert.ToByte(inT_Quicksand_Color04_B)));
                        RbtnQuicksand_Color5.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(inT_Quicksand_Color05_R), Convert.ToByte(inT_Quicksand_Color05_G), Convert.ToByte(inT_Quicksand_Color05_B)));
                        RbtnQuicksand_Color6.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(inT_Quicksand_Color06_R), Convert.ToByte(inT_Quicksand_Color06_G), Convert.ToByte(inT_Quicksand_Color06_B)));
                    }

                    // In random mode this reads channel text that the branch above did not set.
                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Quicksand.tbColor.Text), Convert.ToInt32(ucColorG_Quicksand.tbColor.Text), Convert.ToInt32(ucColorB_Quicksand.tbColor.Text));
                    GradientSlider();

                    ucColorR_Quicksand.bDoNotTriggerTextChange = false;
                    ucColorG_Quicksand.bDoNotTriggerTextChange = false;
                    ucColorB_Quicksand.bDoNotTriggerTextChange = false;

                    if (inT_brightness == 0)
                        RBtnQuicksandBrightness_0.IsChecked = true;

                    if (inT_brightness == 25)
                        RBtnQuicksandBrightness_25.IsChecked = true;

                    if (inT_brightness == 50)
                        RBtnQuicksandBrightness_50.IsChecked = true;

                    if (inT_brightness == 75)
                        RBtnQuicksandBrightness_75.IsChecked = true;

                    if (inT_brightness == 100)
                        RBtnQuicksandBrightness_100.IsChecked = true;


                    // Quicksand speed uses 4 for Slow, 3 for Medium and 1 for Fast. A value of 2
                    // checks nothing.
                    if (inT_speed == 4)
                        RbtnSpeedSlow_Quicksand.IsChecked = true;

                    if (inT_speed == 3)
                        RbtnSpeedMedium_Quicksand.IsChecked = true;

                    if (inT_speed == 1)
                        RbtnSpeedFast_Quicksand.IsChecked = true;


                    // Only 6 (Up) and 2 (Down) are recognised for Quicksand. Any other direction
                    // leaves both buttons as they were.
                    if (inT_direction == 6)
                    {
                        RbtnDiractionUp_Quicksand.IsChecked = true;
                    }
                    else if (inT_direction == 2)
                    {
                        RbtnDiractionDown_Quicksand.IsChecked = true;
                    }

                    break;

                // Current mirrors StarryNight: a sky that is off or a single color, plus stars
                // that are random, single or double, all from the "Current" section.
                case (int)Data.LightEffect.Current:
                    // "Off" controls only the sky part. When it is 1, m_setting.Current_Sky is
                    // left unchanged.
                    int inT_Current_Off = Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "Off"));

                    int inT_Current_Background_R = Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "BackgroundR"));
                    int inT_Current_Background_G = Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "BackgroundG"));
                    int inT_Current_Background_B = Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "BackgroundB"));

                    int inT_Current_Single = Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "Single"));
                    int inT_Current_colorR = Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "colorR"));
                    int inT_Current_colorG = Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "colorG"));
                    int inT_Current_colorB = Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "colorB"));

                    int inT_Current_Color01_R = Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "Color_Double01_R"));
                    int inT_Current_Color01_G = Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "Color_Double01_G"));
                    int inT_Current_Color01_B = Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "Color_Double01_B"));

                    int inT_Current_Color02_R = Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "Color_Double02_R"));
                    int inT_Current_Color02_G = Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "Color_Double02_G"));
                    int inT_Current_Color02_B = Convert.ToInt32(IniHelper.getInstance().getProfile("Current", "Color_Double02_B"));

                    ucColorR_Current.bDoNotTriggerTextChange = true;
                    ucColorG_Current.bDoNotTriggerTextChange = true;
                    ucColorB_Current.bDoNotTriggerTextChange = true;

                    // The sky branch is decided before and apart from the star mode, so any
                    // combination of sky and star settings can load.
                    if (inT_Current_Off == 1)
                    {
                        RbtnOff_SkyCurrent.IsChecked = true;
                    }
                    else
                    {
                        RbtnSingle_SkyCurrent.IsChecked = true;

                        m_setting.Current_Sky[0] = inT_Current_Background_R;
                        m_setting.Current_Sky[1] = inT_Current_Background_G;
                        m_setting.Current_Sky[2] = inT_Current_Background_B;

                        RbtnSingleColor_StarsCurrent_Sky.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(inT_Current_Background_R), Convert.ToByte(inT_Current_Background_G), Convert.ToByte(inT_Current_Background_B)));
                    }

                    if (inT_randomColor == 1)
                    {
                        RbtnRandom_StarCurrent.IsChecked = true;
                    }
                    else
                    {
                        // The stars use "Single" equal to 1 for one color; any other value selects
                        // the double pair.
                        if (inT_Current_Single == 1)
                        {
                            RbtnSingleColor_StarsCurrent_Stars.IsChecked = true;

                            ucColorR_Current.setValue(inT_Current_colorR);
                            ucColorG_Current.setValue(inT_Current_colorG);
                            ucColorB_Current.setValue(inT_Current_colorB);

                            m_setting.Current_Stars_Single[0] = inT_Current_colorR;
                            m_setting.Current_Stars_Single[1] = inT_Current_colorG;
                            m_setting.Current_Stars_Single[2] = inT_Current_colorB;

                            RbtnSingleColor_StarsCurrent_Stars.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(inT_Current_colorR), Convert.ToByte(inT_Current_colorG), Convert.ToByte(inT_Current_colorB)));

                            // Current uses the same double-color defaults as StarryNight:
                            // 227,0,170 for slot 1 and 227,170,0 for slot 2.
                            IniHelper.getInstance().setProfile("Current", "Color_Double01_R", Convert.ToString(227));
                            IniHelper.getInstance().setProfile("Current", "Color_Double01_G", Convert.ToString(0));
                            IniHelper.getInstance().setProfile("Current", "Color_Double01_B", Convert.ToString(170));

                            IniHelper.getInstance().setProfile("Current", "Color_Double02_R", Convert.ToString(227));
                            IniHelper.getInstance().setProfile("Current", "Color_Double02_G", Convert.ToString(170));
                            IniHelper.getInstance().setProfile("Current", "Color_Double02_B", Convert.ToString(0));
                        }
                        else
                        {
                            // The double branch shows slot 1 in the channel controls and keeps
                            // both slots in m_setting.Current_Stars_Double01 and
                            // m_setting.Current_Stars_Double02.
                            RbtnDouble_StarsCurrent.IsChecked = true;
                            RbtnDoubleColor01_StarsCurrent.IsChecked = true;

                            ucColorR_Current.setValue(inT_Current_Color01_R);
                            ucColorG_Current.setValue(inT_Current_Color01_G);
                            ucColorB_Current.setValue(inT_Current_Color01_B);

                            ucColorR_Current.tbColor.Text = Convert.ToString(inT_Current_Color01_R);
                            ucColorG_Current.tbColor.Text = Convert.ToString(inT_Current_Color01_G);
                            ucColorB_Current.tbColor.Text = Convert.ToString(inT_Current_Color01_B);

                            m_setting.Current_Stars_Double01[0] = inT_Current_Color01_R;
                            m_setting.Current_Stars_Double01[1] = inT_Current_Color01_G;
                            m_setting.Current_Stars_Double01[2] = inT_Current_Color01_B;

                            m_setting.Current_Stars_Double02[0] = inT_Current_Color02_R;
                            m_setting.Current_Stars_Double02[1] = inT_Current_Color02_G;
                            m_setting.Current_Stars_Double02[2] = inT_Current_Color02_B;

                            RbtnDoubleColor01_StarsCurrent.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(inT_Current_Color01_R), Convert.ToByte(inT_Current_Color01_G), Convert.ToByte(inT_Current_Color01_B)));
                            RbtnDoubleColor02_StarsCurrent.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(inT_Current_Color02_R), Convert.ToByte(inT_Current_Color02_G), Convert.ToByte(inT_Current_Color02_B)));

                            // Loading double mode resets the Current single-color keys to 0,0,255.
                            IniHelper.getInstance().setProfile("Current", "colorR", Convert.ToString(0));
                            IniHelper.getInstance().setProfile("Current", "colorG", Convert.ToString(0));
                            IniHelper.getInstance().setProfile("Current", "colorB", Convert.ToString(255));
                        }
                    }

                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Current.tbColor.Text), Convert.ToInt32(ucColorG_Current.tbColor.Text), Convert.ToInt32(ucColorB_Current.tbColor.Text));
                    GradientSlider();

                    ucColorR_Current.bDoNotTriggerTextChange = false;
                    ucColorG_Current.bDoNotTriggerTextChange = false;
                    ucColorB_Current.bDoNotTriggerTextChange = false;

                    if (inT_brightness == 0)
                        RBtnCurrentBrightness_0.IsChecked = true;

                    if (inT_brightness == 25)
                        RBtnCurrentBrightness_25.IsChecked = true;

                    if (inT_brightness == 50)
                        RBtnCurrentBrightness_50.IsChecked = true;

                    if (inT_brightness == 75)
                        RBtnCurrentBrightness_75.IsChecked = true;

                    if (inT_brightness == 100)
                        RBtnCurrentBrightness_100.IsChecked = true;


                    // Current speed uses 7 for Long, 4 for Medium and 1 for Short.
                    if (inT_speed == 7)
                        RbtnSpeedLong_DURATION_Current.IsChecked = true;

                    if (inT_speed == 4)
                        RbtnSpeedMedium_DURATION_Current.IsChecked = true;

                    if (inT_speed == 1)
                        RbtnSpeedShort_DURATION_Current.IsChecked = true;

                    break;

                // RainDrop repeats the StarryNight and Current pattern with the "RainDrop"
                // section: an off or single-color sky and random, single or double drops.
                case (int)Data.LightEffect.RainDrop:
                    int inT_RainDrop_Off = Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "Off"));

                    int inT_RainDrop_Background_R = Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "BackgroundR"));
                    int inT_RainDrop_Background_G = Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "BackgroundG"));
                    int inT_RainDrop_Background_B = Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "BackgroundB"));

                    int inT_RainDrop_Single = Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "Single"));
                    int inT_RainDrop_colorR = Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "colorR"));
                    int inT_RainDrop_colorG = Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "colorG"));
                    int inT_RainDrop_colorB = Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "colorB"));

                    int inT_RainDrop_Color01_R = Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "Color_Double01_R"));
                    int inT_RainDrop_Color01_G = Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "Color_Double01_G"));
                    int inT_RainDrop_Color01_B = Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "Color_Double01_B"));

                    int inT_RainDrop_Color02_R = Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "Color_Double02_R"));
                    int inT_RainDrop_Color02_G = Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "Color_Double02_G"));
                    int inT_RainDrop_Color02_B = Convert.ToInt32(IniHelper.getInstance().getProfile("RainDrop", "Color_Double02_B"));

                    ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                    ucColorG_RainDrop.bDoNotTriggerTextChange = true;
                    ucColorB_RainDrop.bDoNotTriggerTextChange = true;

                    // With Off equal to 1 the sky color is not loaded, and m_setting.RainDrop_Sky
                    // keeps its previous contents.
                    if (inT_RainDrop_Off == 1)
                    {
                        RbtnOff_SkyRainDrop.IsChecked = true;
                    }
                    else
                    {
                        RbtnSingle_SkyRainDrop.IsChecked = true;

                        m_setting.RainDrop_Sky[0] = inT_RainDrop_Background_R;
                        m_setting.RainDrop_Sky[1] = inT_RainDrop_Background_G;
                        m_setting.RainDrop_Sky[2] = inT_RainDrop_Background_B;

                        RbtnSingleColor_StarsRainDrop_Sky.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(inT_RainDrop_Background_R), Convert.ToByte(inT_RainDrop_Background_G), Convert.ToByte(inT_RainDrop_Background_B)));
                    }

                    if (inT_randomColor == 1)
                    {
                        RbtnRandom_StarRainDrop.IsChecked = true;
                    }
                    else
                    {
                        // "Single" equal to 1 loads one drop color; any other value loads the
                        // double pair.
                        if (inT_RainDrop_Single == 1)
                        {
                            RbtnSingleColor_StarsRainDrop_Stars.IsChecked = true;

                            ucColorR_RainDrop.setValue(inT_RainDrop_colorR);
                            ucColorG_RainDrop.setValue(inT_RainDrop_colorG);
                            ucColorB_RainDrop.setValue(inT_RainDrop_colorB);

                            m_setting.RainDrop_Stars_Single[0] = inT_RainDrop_colorR;
                            m_setting.RainDrop_Stars_Single[1] = inT_RainDrop_colorG;
                            m_setting.RainDrop_Stars_Single[2] = inT_RainDrop_colorB;

                            RbtnSingleColor_StarsRainDrop_Stars.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(inT_RainDrop_colorR), Convert.ToByte(inT_RainDrop_colorG), Convert.ToByte(inT_RainDrop_colorB)));

                            // RainDrop writes the same double-color defaults as StarryNight and
                            // Current: 227,0,170 and 227,170,0.
                            IniHelper.getInstance().setProfile("RainDrop", "Color_Double01_R", Convert.ToString(227));
                            IniHelper.getInstance().setProfile("RainDrop", "Color_Double01_G", Convert.ToString(0));
                            IniHelper.getInstance().setProfile("RainDrop", "Color_Double01_B", Convert.ToString(170));

                            IniHelper.getInstance().setProfile("RainDrop", "Color_Double02_R", Convert.ToString(227));
                            IniHelper.getInstance().setProfile("RainDrop", "Color_Double02_G", Convert.ToString(170));
                            IniHelper.getInstance().setProfile("RainDrop", "Color_Double02_B", Convert.ToString(0));
                        }
                        else
                        {
                            // The double branch checks the mode and slot 1, shows slot 1 in the
                            // channel controls, and keeps both slots in m_setting.
                            RbtnDouble_StarsRainDrop.IsChecked = true;
                            RbtnDoubleColor01_StarsRainDrop.IsChecked = true;

                            ucColorR_RainDrop.setValue(inT_RainDrop_Color01_R);
                            ucColorG_RainDrop.setValue(inT_RainDrop_Color01_G);
                            ucColorB_RainDrop.setValue(inT_RainDrop_Color01_B);

                            ucColorR_RainDrop.tbColor.Text = Convert.ToString(inT_RainDrop_Color01_R);
                            ucColorG_RainDrop.tbColor.Text = Convert.ToString(inT_RainDrop_Color01_G);
                            ucColorB_RainDrop.tbColor.Text = Convert.ToString(inT_RainDrop_Color01_B);

                            m_setting.RainDrop_Stars_Double01[0] = inT_RainDrop_Color01_R;
                            m_setting.RainDrop_Stars_Double01[1] = inT_RainDrop_Color01_G;
                            m_setting.RainDrop_Stars_Double01[2] = inT_RainDrop_Color01_B;

                            m_setting.RainDrop_Stars_Double02[0] = inT_RainDrop_Color02_R;
                            m_setting.RainDrop_Stars_Double02[1] = inT_RainDrop_Color02_G;
                            m_setting.RainDrop_Stars_Double02[2] = inT_RainDrop_Color02_B;

                            RbtnDoubleColor01_StarsRainDrop.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(inT_RainDrop_Color01_R), Convert.ToByte(inT_RainDrop_Color01_G), Convert.ToByte(inT_RainDrop_Color01_B)));
                            RbtnDoubleColor02_StarsRainDrop.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(inT_RainDrop_Color02_R), Convert.ToByte(inT_RainDrop_Color02_G), Convert.ToByte(inT_RainDrop_Color02_B)));

                            // Loading double mode resets the RainDrop single-color keys to
                            // 0,0,255.
                            IniHelper.getInstance().setProfile("RainDrop", "colorR", Convert.ToString(0));
                            IniHelper.getInstance().setProfile("RainDrop", "colorG", Convert.ToString(0));
                            IniHelper.getInstance().setProfile("RainDrop", "colorB", Convert.ToString(255));
                        }
                    }

                    SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_RainDrop.tbColor.Text), Convert.ToInt32(ucColorG_RainDrop.tbColor.Text), Convert.ToInt32(ucColorB_RainDrop.tbColor.Text));
                    GradientSlider();

                    ucColorR_RainDrop.bDoNotTriggerTextChange = false;
                    ucColorG_RainDrop.bDoNotTriggerTextChange = false;
                    ucColorB_RainDrop.bDoNotTriggerTextChange = false;

                    if (inT_brightness == 0)
                        RBtnRainDropBrightness_0.IsChecked = true;

                    if (inT_brightness == 25)
                        RBtnRainDropBrightness_25.IsChecked = true;

                    if (inT_brightness == 50)
                        RBtnRainDropBrightness_50.IsChecked = true;

                    if (inT_brightness == 75)
                        RBtnRainDropBrightness_75.IsChecked = true;

                    if (inT_brightness == 100)
                        RBtnRainDropBrightness_100.IsChecked = true;


                    // RainDrop speed uses 11 for Long, 8 for Medium and 5 for Short.
                    if (inT_speed == 11)
                        RbtnSpeedLong_DURATION_RainDrop.IsChecked = true;

                    if (inT_speed == 8)
                        RbtnSpeedMedium_DURATION_RainDrop.IsChecked = true;

                    if (inT_speed == 5)
                        RbtnSpeedShort_DURATION_RainDrop.IsChecked = true;

                    break;
            }


            // The flag is set whichever case ran, including when none matched. It is not set if
            // any parse or byte conversion above throws.
            m_bLoadProfile = true;
        }
    }
}
