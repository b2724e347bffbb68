/*
 * Reads the lighting panel's controls for the effect chosen in cbEffect, packs them into an
 * EffectModeData record, writes the choices to the profile through IniHelper and passes the record
 * to Interface.getInstance().setEffect. The effect is found by testing the combo box text against
 * localized names from MultiLang in a fixed order, and the first name contained in the text wins.
 * Inside a branch, radio buttons map to preset speed, brightness, direction and width numbers, a
 * visible AdjustSpeed box can override the speed, and colors come from color controls or from
 * arrays on the shared m_setting object. The "Lighting" profile section is shared by all effects,
 * so it holds whichever effect was saved last, while per-effect sections keep their colors. The
 * Wave and Ripple branches also write a value back into m_setting before persisting it.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Security.Permissions;
using System.Security;

namespace ZALDENIX
{
    /// <summary>
    /// Lighting.xaml 的互動邏輯
    /// </summary>
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Builds the settings for the selected effect, saves them and sends them out in one pass.
        /// It returns nothing and reports nothing, so any failure leaves the profile partly
        /// written. Each effect branch follows the same order: read the UI into EModeData[0], write
        /// the profile keys, set byteSelectedEffect, then call setEffect. The call comes last,
        /// after the profile writes. If no branch matches the combo box text, only the Effect index
        /// is stored and setEffect is never called.
        /// </summary>
        public void SaveEffect()
        {
            IniHelper iniHelper = IniHelper.getInstance();
            string section = "Lighting";
            string key = "Effect";
            // The combo box index is stored before any branch runs, so it is saved even for "Off"
            // or for text that matches no effect. With nothing selected, SelectedIndex is -1 and
            // "-1" is written. The SelectedItem.ToString() call in the Static test below would
            // then throw a NullReferenceException, because SelectedItem is null.
            iniHelper.setProfile(section, key, cbEffect.SelectedIndex.ToString());

           
            // Five records are sent, but only element 0 is filled in below. Elements 1 to 4 go to
            // setEffect exactly as new EffectModeData() left them.
            EffectModeData[] EModeData = null;
            int iIndex = 0;
            EModeData = new EffectModeData[5];
            // Every slot is constructed so that none of the five entries handed to setEffect is
            // null. A field a branch never assigns keeps whatever value the constructor gave it.
            for (iIndex = 0; iIndex < 5; iIndex++)
            {
                EModeData[iIndex] = new EffectModeData();
            }
       

            //static
            if (cbEffect.SelectedItem.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Static")) == true)
            {
               
                // These brightness tests are independent ifs, not an else chain. If more than one
                // button were checked, the last one in this order would win. If none is checked,
                // byteLightness keeps its constructor value. The same pattern is used for speed,
                // brightness, direction and width in every branch below.
                if (RBtnStaticBrightness_0.IsChecked == true) { EModeData[0].byteLightness = 0; }
                if (RBtnStaticBrightness_25.IsChecked == true) { EModeData[0].byteLightness = 25; }
                if (RBtnStaticBrightness_50.IsChecked == true) { EModeData[0].byteLightness = 50; }
                if (RBtnStaticBrightness_75.IsChecked == true) { EModeData[0].byteLightness = 75; }
                if (RBtnStaticBrightness_100.IsChecked == true) { EModeData[0].byteLightness = 100; }
                // Static has no speed, direction or width controls, so these three fields get the
                // fixed 0xff. That same value is used in other branches for fields they do not
                // take from the UI.
                EModeData[0].iSpeed = 0xff;
                EModeData[0].byteDirection = 0xff;
                EModeData[0].byteWidth = 0xff;
                // Convert.ToByte throws OverflowException if a control value is outside 0–255, and
                // the method then stops before anything else in this branch is saved or sent.
                EModeData[0].byteColorR = Convert.ToByte(ucColorR_Static.getValue());
                EModeData[0].byteColorG = Convert.ToByte(ucColorG_Static.getValue());
                EModeData[0].byteColorB = Convert.ToByte(ucColorB_Static.getValue());

                // These five "Lighting" keys are written by every branch except Off, so they hold
                // only the most recently saved effect's values. For Static, Speed is saved as
                // "255" (0xff) and RandColor as the literal "0".
                IniHelper.getInstance().setProfile("Lighting", "Speed", EModeData[0].iSpeed.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Lightness", EModeData[0].byteLightness.ToString());
                IniHelper.getInstance().setProfile("Lighting", "RandColor", "0");
                IniHelper.getInstance().setProfile("Lighting", "Direction", EModeData[0].byteDirection.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Width", EModeData[0].byteWidth.ToString());

                // Static's colors go to their own "Static" section, taken from the controls
                // directly rather than from the converted bytes. Reloading Static therefore does
                // not depend on the shared "Lighting" keys.
                IniHelper.getInstance().setProfile("Static", "ColorR", ucColorR_Static.getValue().ToString());
                IniHelper.getInstance().setProfile("Static", "ColorG", ucColorG_Static.getValue().ToString());
                IniHelper.getInstance().setProfile("Static", "ColorB", ucColorB_Static.getValue().ToString());
                
                // Emits a debug trace. This is the only branch that traces before sending.
                OutputDebugString("[ZALDENIX][Lighting][OnClick] Static");

                // byteSelectedEffect is set to the same code that is passed as setEffect's first
                // argument. Every branch below does the same except Off, whose record and argument
                // differ.
                EModeData[0].byteSelectedEffect = Convert.ToByte(0);

                // Static is sent with code 0. Only EModeData[0] carries data.
                Interface.getInstance().setEffect(0, EModeData);
            }
            //breathing
            else if (cbEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Breathing")) == true)
            {
                // Breathing duration presets: Short 2, Medium 4, Long 7, so a longer duration
                // gives a larger iSpeed.
                if (RbtnSpeedShort_DURATION_Breathing.IsChecked == true) { EModeData[0].iSpeed = 2; }
                if (RbtnSpeedMedium_DURATION_Breathing.IsChecked == true) { EModeData[0].iSpeed = 4; }
                if (RbtnSpeedLong_DURATION_Breathing.IsChecked == true) { EModeData[0].iSpeed = 7; }
                // When AdjustSpeed is shown, its text replaces the preset if it parses as an int.
                // For example, "12" gives iSpeed 12, and "-3" also parses and is stored as -3.
                // Text such as "abc" fails TryParse, so the radio-button preset stays. The byte
                // casts compare the two Visibility values numerically, which is the same as
                // comparing the enum values.
                if ((byte)AdjustSpeed.Visibility == (byte)Visibility.Visible) { int iManualSpeed; if (int.TryParse(AdjustSpeed.Text, out iManualSpeed)) { EModeData[0].iSpeed = iManualSpeed; } }
                // Brightness is set from five fixed steps: 0, 25, 50, 75 or 100.
                if (RBtnBreathingBrightness_0.IsChecked == true) { EModeData[0].byteLightness = 0; }
                if (RBtnBreathingBrightness_25.IsChecked == true) { EModeData[0].byteLightness = 25; }
                if (RBtnBreathingBrightness_50.IsChecked == true) { EModeData[0].byteLightness = 50; }
                if (RBtnBreathingBrightness_75.IsChecked == true) { EModeData[0].byteLightness = 75; }
                if (RBtnBreathingBrightness_100.IsChecked == true) { EModeData[0].byteLightness = 100; }

                // Breathing has no direction or width controls, so both are fixed at 0xff.
                EModeData[0].byteDirection = 0xff;
                EModeData[0].byteWidth = 0xff;

                // Single, Double and Random are tested as separate ifs, and each assigns the color
                // fields in full. Whichever of them is checked decides byteRandColor and the
                // colors sent.
                if (RbtnSingle_Breathing.IsChecked == true)
                {
                    EModeData[0].byteRandColor = 0x00;
                    EModeData[0].byteSingleDouble = 0x00;
                    // The single color comes from m_setting.BreathingColor_Single as R, G, B at
                    // indices 0, 1 and 2. It does not come from a color control on this panel.
                    EModeData[0].byteColorR = Convert.ToByte(m_setting.BreathingColor_Single[0]);
                    EModeData[0].byteColorG = Convert.ToByte(m_setting.BreathingColor_Single[1]);
                    EModeData[0].byteColorB = Convert.ToByte(m_setting.BreathingColor_Single[2]);
                   
                    // In single mode the background is zeroed, so no leftover color from an
                    // earlier Double save is sent.
                    EModeData[0].byteBackgroundR = Convert.ToByte(0);
                    EModeData[0].byteBackgroundG = Convert.ToByte(0);
                    EModeData[0].byteBackgroundB = Convert.ToByte(0);

                    // The converted bytes are written back as text, so the profile stores the
                    // 0–255 values that were actually sent. "Single" = "1" marks this mode for the
                    // next load.
                    IniHelper.getInstance().setProfile("Breathing", "colorR", EModeData[0].byteColorR.ToString());
                    IniHelper.getInstance().setProfile("Breathing", "colorG", EModeData[0].byteColorG.ToString());
                    IniHelper.getInstance().setProfile("Breathing", "colorB", EModeData[0].byteColorB.ToString());
                    // Only the single-mode colors are written here, so the saved Double colors in
                    // this section are left as they were.
                    IniHelper.getInstance().setProfile("Breathing", "Single", "1");
                }
                // In double mode the first color goes into byteColor* and the second into
                // byteBackground*. byteSingleDouble is set to 0x01 to tell the two modes apart.
                if (RbtnDouble_Breathing.IsChecked == true)
                {
                    EModeData[0].byteRandColor = 0x00;
                    EModeData[0].byteSingleDouble = 0x01;
                    // The first color comes from BreathingColor_Double01 and the second from
                    // BreathingColor_Double02, each with R, G, B at indices 0, 1 and 2.
                    EModeData[0].byteColorR = Convert.ToByte(m_setting.BreathingColor_Double01[0]);
                    EModeData[0].byteColorG = Convert.ToByte(m_setting.BreathingColor_Double01[1]);
                    EModeData[0].byteColorB = Convert.ToByte(m_setting.BreathingColor_Double01[2]);
                    // The second color travels in the background fields. Single mode leaves these
                    // fields at zero.
                    EModeData[0].byteBackgroundR = Convert.ToByte(m_setting.BreathingColor_Double02[0]);
                    EModeData[0].byteBackgroundG = Convert.ToByte(m_setting.BreathingColor_Double02[1]);
                    EModeData[0].byteBackgroundB = Convert.ToByte(m_setting.BreathingColor_Double02[2]);

                    // Both double colors are saved under their own Color_Double01/02 keys,
                    // separate from the single-mode colorR/G/B keys, so switching modes does not
                    // erase the other mode's colors.
                    IniHelper.getInstance().setProfile("Breathing", "Color_Double01_R", EModeData[0].byteColorR.ToString());
                    IniHelper.getInstance().setProfile("Breathing", "Color_Double01_G", EModeData[0].byteColorG.ToString());
                    IniHelper.getInstance().setProfile("Breathing", "Color_Double01_B", EModeData[0].byteColorB.ToString());
                    IniHelper.getInstance().setProfile("Breathing", "Color_Double02_R", EModeData[0].byteBackgroundR.ToString());
                    IniHelper.getInstance().setProfile("Breathing", "Color_Double02_G", EModeData[0].byteBackgroundG.ToString());
                    IniHelper.getInstance().setProfile("Breathing", "Color_Double02_B", EModeData[0].byteBackgroundB.ToString());
                    // "Single" = "0" is written for both Double and Random. The profile key alone
                    // does not distinguish the two; the "Lighting" RandColor key written below
                    // does.
                    IniHelper.getInstance().setProfile("Breathing", "Single", "0");
                }
                // Random sets byteRandColor to 1 and zeroes all six color bytes. byteSingleDouble
                // is not assigned here, so it keeps its constructor value.
                if (RbtnRandom_Breathing.IsChecked == true)
                {
                    EModeData[0].byteRandColor = 0x01;
                    // Convert.ToByte("0") parses the string and yields the byte 0, the same as the
                    // integer form used in other branches.
                    EModeData[0].byteColorR = Convert.ToByte("0");
                    EModeData[0].byteColorG = Convert.ToByte("0");
                    EModeData[0].byteColorB = Convert.ToByte("0");
                    EModeData[0].byteBackgroundR = Convert.ToByte("0");
                    EModeData[0].byteBackgroundG = Convert.ToByte("0");
                    EModeData[0].byteBackgroundB = Convert.ToByte("0");
                    
                    // No colors are saved in random mode, so the stored single and double colors
                    // survive for when the user switches back.
                    IniHelper.getInstance().setProfile("Breathing", "Single", "0");
                }                   
                
                
                
                // These keys are written after the mode blocks so that RandColor reflects
                // whichever mode ran: 1 for Random and 0 for Single or Double. For example, Random
                // at Medium and 50% brightness stores Speed "4", Lightness "50" and RandColor "1".
                IniHelper.getInstance().setProfile("Lighting", "Speed", EModeData[0].iSpeed.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Lightness", EModeData[0].byteLightness.ToString());
                IniHelper.getInstance().setProfile("Lighting", "RandColor", EModeData[0].byteRandColor.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Direction", EModeData[0].byteDirection.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Width", EModeData[0].byteWidth.ToString());

                // Breathing is sent as effect code 1.
                EModeData[0].byteSelectedEffect = Convert.ToByte(1);
                // The record is handed over only after all profile writes for this branch are
                // done.
                Interface.getInstance().setEffect(1, EModeData);
            }
            //ColorCycle
            else if (cbEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Color Cycle")) == true)
            {
                // Color Cycle speed presets: Slow 6, Medium 3, Fast 1, so a faster option gives a
                // smaller number. The manual box on the next line can still replace this.
                if (RbtnSpeedSlow_ColorCycle.IsChecked == true) { EModeData[0].iSpeed = 6; }
                if (RbtnSpeedMedium_ColorCycle.IsChecked == true) { EModeData[0].iSpeed = 3; }
                if (RbtnSpeedFast_ColorCycle.IsChecked == true) { EModeData[0].iSpeed = 1; }
                // This is the same AdjustSpeed override as in Breathing. It applies only while the
                // box is visible and its text parses as an int.
                if ((byte)AdjustSpeed.Visibility == (byte)Visibility.Visible) { int iManualSpeed; if (int.TryParse(AdjustSpeed.Text, out iManualSpeed)) { EModeData[0].iSpeed = iManualSpeed; } }
                if (RBtnColorCycleBrightness_0.IsChecked == true) { EModeData[0].byteLightness = 0; }
                if (RBtnColorCycleBrightness_25.IsChecked == true) { EModeData[0].byteLightness = 25; }
                if (RBtnColorCycleBrightness_50.IsChecked == true) { EModeData[0].byteLightness = 50; }
                if (RBtnColorCycleBrightness_75.IsChecked == true) { EModeData[0].byteLightness = 75; }
                if (RBtnColorCycleBrightness_100.IsChecked == true) { EModeData[0].byteLightness = 100; }

                // Color Cycle takes no colors from the UI or from m_setting. Random, mode, and all
                // color and background fields are fixed, and direction and width are set to 0xff.
                EModeData[0].byteRandColor = 0x00;
                EModeData[0].byteSingleDouble = 0x00;
                EModeData[0].byteDirection = 0xff;
                EModeData[0].byteWidth = 0xff;
                // The foreground and background bytes are all zeroed, so no color left in the
                // record is sent.
                EModeData[0].byteColorR = 0x00;
                EModeData[0].byteColorG = 0x00;
                EModeData[0].byteColorB = 0x00;
                EModeData[0].byteBackgroundR = 0x00;
                EModeData[0].byteBackgroundG = 0x00;
                EModeData[0].byteBackgroundB = 0x00;

                // Speed and Lightness come from the record, but RandColor, Direction and Width are
                // written as the literal "0". The record itself holds 0xff for Direction and
                // Width.
                IniHelper.getInstance().setProfile("Lighting", "Speed", EModeData[0].iSpeed.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Lightness", EModeData[0].byteLightness.ToString());
                IniHelper.getInstance().setProfile("Lighting", "RandColor", "0");
                IniHelper.getInstance().setProfile("Lighting", "Direction", "0");
                IniHelper.getInstance().setProfile("Lighting", "Width", "0");

                // Color Cycle is sent as code 2.
                EModeData[0].byteSelectedEffect = Convert.ToByte(2);
                // No Color Cycle–specific section is written; only the shared "Lighting" keys
                // change.
                Interface.getInstance().setEffect(2, EModeData);
            }
            //Wave
            else if (cbEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Wave")) == true)
            {
                // Wave speed presets: Slow 15, Medium 10, Fast 5.
                if (RbtnSpeedSlow_Wave.IsChecked == true) { EModeData[0].iSpeed = 15; }
                if (RbtnSpeedMedium_Wave.IsChecked == true) { EModeData[0].iSpeed = 10; }
                if (RbtnSpeedFast_Wave.IsChecked == true) { EModeData[0].iSpeed = 5; }
                // This is the same manual speed override used by the other timed effects.
                if ((byte)AdjustSpeed.Visibility == (byte)Visibility.Visible) { int iManualSpeed; if (int.TryParse(AdjustSpeed.Text, out iManualSpeed)) { EModeData[0].iSpeed = iManualSpeed; } }
                if (RBtnWaveBrightness_0.IsChecked == true) { EModeData[0].byteLightness = 0; }
                if (RBtnWaveBrightness_25.IsChecked == true) { EModeData[0].byteLightness = 25; }
                if (RBtnWaveBrightness_50.IsChecked == true) { EModeData[0].byteLightness = 50; }
                if (RBtnWaveBrightness_75.IsChecked == true) { EModeData[0].byteLightness = 75; }
                if (RBtnWaveBrightness_100.IsChecked == true) { EModeData[0].byteLightness = 100; }
                // Direction codes for Wave: Right 0, Dr 1, Down 2, Dl 3, Left 4, Ul 5, Up 6, Ur 7,
                // Split 8. If no direction button is checked, byteDirection keeps its constructor
                // value.
                if (RbtnDiractionUp_Wave.IsChecked == true) { EModeData[0].byteDirection = 6; }
                if (RbtnDiractionDown_Wave.IsChecked == true) { EModeData[0].byteDirection = 2; }
                if (RbtnDiractionRight_Wave.IsChecked == true) { EModeData[0].byteDirection = 0; }
                if (RbtnDiractionLeft_Wave.IsChecked == true) { EModeData[0].byteDirection = 4; }
                if (RbtnDiractionSplit_Wave.IsChecked == true) { EModeData[0].byteDirection = 8; }
                if (RbtnDiractionDl_Wave.IsChecked == true) { EModeData[0].byteDirection = 3; }
                if (RbtnDiractionDr_Wave.IsChecked == true) { EModeData[0].byteDirection = 1; }
                if (RbtnDiractionUr_Wave.IsChecked == true) { EModeData[0].byteDirection = 7; }
                if (RbtnDiractionUl_Wave.IsChecked == true) { EModeData[0].byteDirection = 5; }
                // Width codes are Narrow 0, Medium 1 and Width 2. Ripple uses the same mapping.
                if (RbtnWidthNarrow_Wave.IsChecked == true) { EModeData[0].byteWidth = 0; }
                if (RbtnWidthMedium_Wave.IsChecked == true) { EModeData[0].byteWidth = 1; }
                if (RbtnWidthWidth_Wave.IsChecked == true) { EModeData[0].byteWidth = 2; }

                
                // waveColorPatternData runs before PatternWaveCanvas.Children.Count and
                // m_setting's separator arrays are read below. Anything it changes in them is
                // therefore what gets sent and saved.
                waveColorPatternData();                

                // byteRandColor is set here from the Random/Single buttons and is set again in the
                // Single block and the else block below, which leads to the same result.
                if (RbtnRandom_Wave.IsChecked == true) { EModeData[0].byteRandColor = 0x01; }
                if (RbtnSingle_Wave.IsChecked == true) { EModeData[0].byteRandColor = 0x00; }
               
                // Wave's record carries code 4. This is set before the separator data, unlike most
                // branches, which set it just before sending.
                EModeData[0].byteSelectedEffect = Convert.ToByte(4);
                // The separator count is the number of child elements on PatternWaveCanvas. A
                // count above 255 would make Convert.ToByte throw.
                EModeData[0].byteSeparateCount = Convert.ToByte(PatternWaveCanvas.Children.Count);

                // Only single mode fills the seven separator locations and the seven RGB separator
                // colors. Random mode leaves them at their constructor values.
                if (RbtnSingle_Wave.IsChecked == true)
                {
                    EModeData[0].byteRandColor = 0x00;
                    EModeData[0].byteSingleDouble = 0x00;
                    // A first location of 0 or less is replaced by 8 in the record, while
                    // m_setting keeps its own value. For example, SeparateLocation[0] = 0 sends 8,
                    // and 12 sends 12. The fallback changes only the record, so a saved 0 stays 0
                    // in the profile.
                    EModeData[0].byteSeparateLocation[0] = Convert.ToByte((m_setting.SeparateLocation[0] > 0) ? m_setting.SeparateLocation[0] : 8);
                    // The remaining six locations are copied as they are. Any value outside 0–255
                    // would throw in Convert.ToByte.
                    EModeData[0].byteSeparateLocation[1] = Convert.ToByte(m_setting.SeparateLocation[1]);
                    EModeData[0].byteSeparateLocation[2] = Convert.ToByte(m_setting.SeparateLocation[2]);
                    EModeData[0].byteSeparateLocation[3] = Convert.ToByte(m_setting.SeparateLocation[3]);
                    EModeData[0].byteSeparateLocation[4] = Convert.ToByte(m_setting.SeparateLocation[4]);
                    EModeData[0].byteSeparateLocation[5] = Convert.ToByte(m_setting.SeparateLocation[5]);
                    EModeData[0].byteSeparateLocation[6] = Convert.ToByte(m_setting.SeparateLocation[6]);
                    // SeparateColor is a 7×3 array: the row is the separator index and the column
                    // is R, G or B. It is copied cell by cell into the record's matching 2-D
                    // array.
                    EModeData[0].byteSeparateColor[0, 0] = Convert.ToByte(m_setting.SeparateColor[0, 0]);
                    EModeData[0].byteSeparateColor[0, 1] = Convert.ToByte(m_setting.SeparateColor[0, 1]);
                    EModeData[0].byteSeparateColor[0, 2] = Convert.ToByte(m_setting.SeparateColor[0, 2]);
                    EModeData[0].byteSeparateColor[1, 0] = Convert.ToByte(m_setting.SeparateColor[1, 0]);
                    EModeData[0].byteSeparateColor[1, 1] = Convert.ToByte(m_setting.SeparateColor[1, 1]);
                    EModeData[0].byteSeparateColor[1, 2] = Convert.ToByte(m_setting.SeparateColor[1, 2]);
                    EModeData[0].byteSeparateColor[2, 0] = Convert.ToByte(m_setting.SeparateColor[2, 0]);
                    EModeData[0].byteSeparateColor[2, 1] = Convert.ToByte(m_setting.SeparateColor[2, 1]);
                    EModeData[0].byteSeparateColor[2, 2] = Convert.ToByte(m_setting.SeparateColor[2, 2]);
                    EModeData[0].byteSeparateColor[3, 0] = Convert.ToByte(m_setting.SeparateColor[3, 0]);
                    EModeData[0].byteSeparateColor[3, 1] = Convert.ToByte(m_setting.SeparateColor[3, 1]);
                    EModeData[0].byteSeparateColor[3, 2] = Convert.ToByte(m_setting.SeparateColor[3, 2]);
                    EModeData[0].byteSeparateColor[4, 0] = Convert.ToByte(m_setting.SeparateColor[4, 0]);
                    EModeData[0].byteSeparateColor[4, 1] = Convert.ToByte(m_setting.SeparateColor[4, 1]);
                    EModeData[0].byteSeparateColor[4, 2] = Convert.ToByte(m_setting.SeparateColor[4, 2]);
                    EModeData[0].byteSeparateColor[5, 0] = Convert.ToByte(m_setting.SeparateColor[5, 0]);
                    EModeData[0].byteSeparateColor[5, 1] = Convert.ToByte(m_setting.SeparateColor[5, 1]);
                    EModeData[0].byteSeparateColor[5, 2] = Convert.ToByte(m_setting.SeparateColor[5, 2]);
                    EModeData[0].byteSeparateColor[6, 0] = Convert.ToByte(m_setting.SeparateColor[6, 0]);
                    EModeData[0].byteSeparateColor[6, 1] = Convert.ToByte(m_setting.SeparateColor[6, 1]);
                    EModeData[0].byteSeparateColor[6, 2] = Convert.ToByte(m_setting.SeparateColor[6, 2]);

                    // The location at index Children.Count − 1 is forced to 100 in both the record
                    // and m_setting. The profile write below then saves 100 too. For example, with
                    // 3 children, index 2 becomes 100 and "SeparateLocation3" is saved as "100".
                    // With 1 child this overwrites the fallback-adjusted index 0. With an empty
                    // canvas the index is −1 and the array access throws IndexOutOfRangeException.
                    m_setting.SeparateLocation[PatternWaveCanvas.Children.Count - 1] = (EModeData[0].byteSeparateLocation[PatternWaveCanvas.Children.Count - 1] = (byte)100);

                    // Wave's single mode sends no background, so the background bytes are zeroed.
                    EModeData[0].byteBackgroundR = 0x00;
                    EModeData[0].byteBackgroundG = 0x00;
                    EModeData[0].byteBackgroundB = 0x00;
                }
                else
                {
                    // In the non-single path, RandColor is 1 only if Random is checked. Otherwise
                    // it stays as set above.
                    if (RbtnRandom_Wave.IsChecked == true) { EModeData[0].byteRandColor = 0x01; }
                }                
                

                // These are the shared "Lighting" keys. For Wave, Direction and Width hold the
                // real radio-button codes rather than 0xff.
                IniHelper.getInstance().setProfile("Lighting", "Speed", EModeData[0].iSpeed.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Lightness", EModeData[0].byteLightness.ToString());
                IniHelper.getInstance().setProfile("Lighting", "RandColor", EModeData[0].byteRandColor.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Direction", EModeData[0].byteDirection.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Width", EModeData[0].byteWidth.ToString());


                // Unlike the Single block, this write happens in both single and random mode. The
                // separator locations and colors are saved from m_setting even when they were not
                // sent. iSelectedCombobox is stored as PatternIndex.
                IniHelper.getInstance().setProfile("SeparateLocation", "PatternIndex", iSelectedCombobox.ToString());
                // The saved SeparateCount is the canvas child count, the same byte placed in the
                // record.
                IniHelper.getInstance().setProfile("SeparateLocation", "SeparateCount", EModeData[0].byteSeparateCount.ToString());
                // The locations saved are m_setting's values, so the 0→8 fallback used for the
                // record does not appear here. The forced 100 from above does.
                IniHelper.getInstance().setProfile("SeparateLocation", "SeparateLocation1", m_setting.SeparateLocation[0].ToString());
                IniHelper.getInstance().setProfile("SeparateLocation", "SeparateLocation2", m_setting.SeparateLocation[1].ToString());
                IniHelper.getInstance().setProfile("SeparateLocation", "SeparateLocation3", m_setting.SeparateLocation[2].ToString());
                IniHelper.getInstance().setProfile("SeparateLocation", "SeparateLocation4", m_setting.SeparateLocation[3].ToString());
                IniHelper.getInstance().setProfile("SeparateLocation", "SeparateLocation5", m_setting.SeparateLocation[4].ToString());
                IniHelper.getInstance().setProfile("SeparateLocation", "SeparateLocation6", m_setting.SeparateLocation[5].ToString());
                IniHelper.getInstance().setProfile("SeparateLocation", "SeparateLocation7", m_setting.SeparateLocation[6].ToString());

                // Colors are saved under the "Wave&Ripple" section. Ripple's non-random path
                // writes the same keys, so whichever of the two effects is saved last owns these
                // entries.
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color01_R", m_setting.SeparateColor[0, 0].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color01_G", m_setting.SeparateColor[0, 1].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color01_B", m_setting.SeparateColor[0, 2].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color02_R", m_setting.SeparateColor[1, 0].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color02_G", m_setting.SeparateColor[1, 1].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color02_B", m_setting.SeparateColor[1, 2].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color03_R", m_setting.SeparateColor[2, 0].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color03_G", m_setting.SeparateColor[2, 1].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color03_B", m_setting.SeparateColor[2, 2].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color04_R", m_setting.SeparateColor[3, 0].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color04_G", m_setting.SeparateColor[3, 1].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color04_B", m_setting.SeparateColor[3, 2].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color05_R", m_setting.SeparateColor[4, 0].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color05_G", m_setting.SeparateColor[4, 1].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color05_B", m_setting.SeparateColor[4, 2].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color06_R", m_setting.SeparateColor[5, 0].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color06_G", m_setting.SeparateColor[5, 1].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color06_B", m_setting.SeparateColor[5, 2].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color07_R", m_setting.SeparateColor[6, 0].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color07_G", m_setting.SeparateColor[6, 1].ToString());
                IniHelper.getInstance().setProfile("Wave&Ripple", "Color07_B", m_setting.SeparateColor[6, 2].ToString());

                // Wave is sent as code 4. In the source it sits between Color Cycle (2) and
                // Reactive (3), so branch order does not follow code order.
                Interface.getInstance().setEffect(4, EModeData);
            }
            //reactive
            else if (cbEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Reactive")) == true)
            {
                // Reactive duration presets: Short 5, Medium 9, Long 14.
                if (RbtnSpeedShort_DURATION_Reactive.IsChecked == true) { EModeData[0].iSpeed = 5; }
                if (RbtnSpeedMedium_DURATION_Reactive.IsChecked == true) { EModeData[0].iSpeed = 9; }
                if (RbtnSpeedLong_DURATION_Reactive.IsChecked == true) { EModeData[0].iSpeed = 14; }
                // This is the same manual speed override: the AdjustSpeed text replaces the preset
                // only when visible and parseable.
                if ((byte)AdjustSpeed.Visibility == (byte)Visibility.Visible) { int iManualSpeed; if (int.TryParse(AdjustSpeed.Text, out iManualSpeed)) { EModeData[0].iSpeed = iManualSpeed; } }
                if (RBtnReactiveBrightness_0.IsChecked == true) { EModeData[0].byteLightness = 0; }
                if (RBtnReactiveBrightness_25.IsChecked == true) { EModeData[0].byteLightness = 25; }
                if (RBtnReactiveBrightness_50.IsChecked == true) { EModeData[0].byteLightness = 50; }
                if (RBtnReactiveBrightness_75.IsChecked == true) { EModeData[0].byteLightness = 75; }
                if (RBtnReactiveBrightness_100.IsChecked == true) { EModeData[0].byteLightness = 100; }

                // Reactive has no direction or width controls, so both fields are fixed at 0xff.
                EModeData[0].byteDirection = 0xff;
                EModeData[0].byteWidth = 0xff;

                // Like Breathing, Reactive tests Single, Double and Random as independent ifs and
                // persists to its own "Reactive" section.
                if (RbtnSingle_Reactive.IsChecked == true)
                {
                    EModeData[0].byteRandColor = 0x00;
                    EModeData[0].byteSingleDouble = 0x00;
                    // The single color comes from m_setting.ReactiveColor_Single as R, G, B. The
                    // background is zeroed just after.
                    EModeData[0].byteColorR = Convert.ToByte(m_setting.ReactiveColor_Single[0]);
                    EModeData[0].byteColorG = Convert.ToByte(m_setting.ReactiveColor_Single[1]);
                    EModeData[0].byteColorB = Convert.ToByte(m_setting.ReactiveColor_Single[2]);
                    EModeData[0].byteBackgroundR = Convert.ToByte(0);
                    EModeData[0].byteBackgroundG = Convert.ToByte(0);
                    EModeData[0].byteBackgroundB = Convert.ToByte(0);

                    IniHelper.getInstance().setProfile("Reactive", "colorR", EModeData[0].byteColorR.ToString());
                    IniHelper.getInstance().setProfile("Reactive", "colorG", EModeData[0].byteColorG.ToString());
                    IniHelper.getInstance().setProfile("Reactive", "colorB", EModeData[0].byteColorB.ToString());
                    IniHelper.getInstance().setProfile("Reactive", "Single", "1");
                }
                // Double mode sends ReactiveColor_Double01 as the foreground and
                // ReactiveColor_Double02 in the background fields, with byteSingleDouble = 0x01.
                if (RbtnDouble_Reactive.IsChecked == true)
                {
                    EModeData[0].byteRandColor = 0x00;
                    EModeData[0].byteSingleDouble = 0x01;
                    EModeData[0].byteColorR = Convert.ToByte(m_setting.ReactiveColor_Double01[0]);
                    EModeData[0].byteColorG = Convert.ToByte(m_setting.ReactiveColor_Double01[1]);
                    EModeData[0].byteColorB = Convert.ToByte(m_setting.ReactiveColor_Double01[2]);
                    // As in Breathing, the second color rides in the background bytes.
                    EModeData[0].byteBackgroundR = Convert.ToByte(m_setting.ReactiveColor_Double02[0]);
                    EModeData[0].byteBackgroundG = Convert.ToByte(m_setting.ReactiveColor_Double02[1]);
                    EModeData[0].byteBackgroundB = Convert.ToByte(m_setting.ReactiveColor_Double02[2]);

                    IniHelper.getInstance().setProfile("Reactive", "Color_Double01_R", EModeData[0].byteColorR.ToString());
                    IniHelper.getInstance().setProfile("Reactive", "Color_Double01_G", EModeData[0].byteColorG.ToString());
                    IniHelper.getInstance().setProfile("Reactive", "Color_Double01_B", EModeData[0].byteColorB.ToString());
                    IniHelper.getInstance().setProfile("Reactive", "Color_Double02_R", EModeData[0].byteBackgroundR.ToString());
                    IniHelper.getInstance().setProfile("Reactive", "Color_Double02_G", EModeData[0].byteBackgroundG.ToString());
                    IniHelper.getInstance().setProfile("Reactive", "Color_Double02_B", EModeData[0].byteBackgroundB.ToString());
                    IniHelper.getInstance().setProfile("Reactive", "Single", "0");
                }               
                // Random zeroes all colors and sets byteRandColor to 1. byteSingleDouble is left
                // at its constructor value.
                if (RbtnRandom_Reactive.IsChecked == true)
                {
                    EModeData[0].byteRandColor = 0x01;
                    EModeData[0].byteColorR = Convert.ToByte(0);
                    EModeData[0].byteColorG = Convert.ToByte(0);
                    EModeData[0].byteColorB = Convert.ToByte(0);
                    EModeData[0].byteBackgroundR = Convert.ToByte(0);
                    EModeData[0].byteBackgroundG = Convert.ToByte(0);
                    EModeData[0].byteBackgroundB = Convert.ToByte(0);
                    // Only "Single" = "0" is saved, so the stored single and double colors remain
                    // for later loads.
                    IniHelper.getInstance().setProfile("Reactive", "Single", "0");
                }
                
              
                // RandColor here reflects the mode that ran, so Random is distinguishable from
                // Double on reload even though both save "Single" = "0".
                IniHelper.getInstance().setProfile("Lighting", "Speed", EModeData[0].iSpeed.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Lightness", EModeData[0].byteLightness.ToString());
                IniHelper.getInstance().setProfile("Lighting", "RandColor", EModeData[0].byteRandColor.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Direction", EModeData[0].byteDirection.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Width", EModeData[0].byteWidth.ToString());

                // Reactive's record carries code 3, matching the argument on the call below.
                EModeData[0].byteSelectedEffect = Convert.ToByte(3);

                // Reactive is sent as code 3.
                Interface.getInstance().setEffect(3, EModeData);
            }
            //Ripple
            else if (cbEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Ripple")) == true)
            {
                // Ripple reads brightness before speed. The order has no effect because each step
                // assigns a different field.
                if (RBtnRippleBrightness_0.IsChecked == true) { EModeData[0].byteLightness = 0; }
                if (RBtnRippleBrightness_25.IsChecked == true) { EModeData[0].byteLightness = 25; }
                if (RBtnRippleBrightness_50.IsChecked == true) { EModeData[0].byteLightness = 50; }
                if (RBtnRippleBrightness_75.IsChecked == true) { EModeData[0].byteLightness = 75; }
                if (RBtnRippleBrightness_100.IsChecked == true) { EModeData[0].byteLightness = 100; }
                // Ripple speed presets: Slow 9, Medium 6, Fast 3.
                if (RbtnSpeedSlow_Ripple.IsChecked == true) { EModeData[0].iSpeed = 9; }
                if (RbtnSpeedMedium_Ripple.IsChecked == true) { EModeData[0].iSpeed = 6; }
                if (RbtnSpeedFast_Ripple.IsChecked == true) { EModeData[0].iSpeed = 3; }
                // This is the same manual speed override as the other timed effects.
                if ((byte)AdjustSpeed.Visibility == (byte)Visibility.Visible) { int iManualSpeed; if (int.TryParse(AdjustSpeed.Text, out iManualSpeed)) { EModeData[0].iSpeed = iManualSpeed; } }

                // Width uses the same Narrow 0 / Medium 1 / Width 2 mapping as Wave.
                if (RbtnWidthNarrow_Ripple.IsChecked == true) { EModeData[0].byteWidth = 0; }
                if (RbtnWidthMedium_Ripple.IsChecked == true) { EModeData[0].byteWidth = 1; }
                if (RbtnWidthWidth_Ripple.IsChecked == true) { EModeData[0].byteWidth = 2; }

                // RippleColorPatternData runs before PatternRippleCanvas.Children.Count and
                // m_setting's Ripple separator arrays are read. Anything it changes in them is
                // reflected in what is sent.
                RippleColorPatternData();
                // Ripple has no direction control, so byteDirection is fixed at 0xff.
                EModeData[0].byteDirection = 0xff;
                // The separator count is the number of children on the Ripple pattern canvas. This
                // is a different canvas from the one Wave uses.
                EModeData[0].byteSeparateCount = Convert.ToByte(PatternRippleCanvas.Children.Count);

                // Ripple's record carries code 5.
                EModeData[0].byteSelectedEffect = Convert.ToByte(5);
                // Unlike Wave, Ripple writes the shared "Lighting" keys in both paths, but writes
                // the separator sections only when not random.
                if (RbtnRandom_Ripple.IsChecked == true)
                {
                    EModeData[0].byteRandColor = 0x01;

                    // Random Ripple saves only the five shared keys. The separator and
                    // "Wave&Ripple" entries keep whatever was saved before, which may be Wave's
                    // data.
                    IniHelper.getInstance().setProfile("Lighting", "Speed", EModeData[0].iSpeed.ToString());
                    IniHelper.getInstance().setProfile("Lighting", "Lightness", EModeData[0].byteLightness.ToString());
                    IniHelper.getInstance().setProfile("Lighting", "RandColor", EModeData[0].byteRandColor.ToString());
                    IniHelper.getInstance().setProfile("Lighting", "Direction", EModeData[0].byteDirection.ToString());
                    IniHelper.getInstance().setProfile("Lighting", "Width", EModeData[0].byteWidth.ToString());
                }
                else
                {
                    // Non-random Ripple fills the separators from the _Ripple arrays on m_setting,
                    // which are separate from Wave's arrays.
                    EModeData[0].byteRandColor = 0x00;
                    EModeData[0].byteSingleDouble = 0x00;
                    // The same fallback as Wave applies: a first location of 0 or less is sent as
                    // 8, while m_setting keeps its own value.
                    EModeData[0].byteSeparateLocation[0] = Convert.ToByte((m_setting.SeparateLocation_Ripple[0] > 0) ? m_setting.SeparateLocation_Ripple[0] : 8);
                    EModeData[0].byteSeparateLocation[1] = Convert.ToByte(m_setting.SeparateLocation_Ripple[1]);
                    EModeData[0].byteSeparateLocation[2] = Convert.ToByte(m_setting.SeparateLocation_Ripple[2]);
                    EModeData[0].byteSeparateLocation[3] = Convert.ToByte(m_setting.SeparateLocation_Ripple[3]);
                    EModeData[0].byteSeparateLocation[4] = Convert.ToByte(m_setting.SeparateLocation_Ripple[4]);
                    EModeData[0].byteSeparateLocation[5] = Convert.ToByte(m_setting.SeparateLocation_Ripple[5]);
                    EModeData[0].byteSeparateLocation[6] = Convert.ToByte(m_setting.SeparateLocation_Ripple[6]);
                    // This copies the 7×3 SeparateColor_Ripple table (rows are separators; columns
                    // are R, G, B) into the record.
                    EModeData[0].byteSeparateColor[0, 0] = Convert.ToByte(m_setting.SeparateColor_Ripple[0, 0]);
                    EModeData[0].byteSeparateColor[0, 1] = Convert.ToByte(m_setting.SeparateColor_Ripple[0, 1]);
                    EModeData[0].byteSeparateColor[0, 2] = Convert.ToByte(m_setting.SeparateColor_Ripple[0, 2]);
                    EModeData[0].byteSeparateColor[1, 0] = Convert.ToByte(m_setting.SeparateColor_Ripple[1, 0]);
                    EModeData[0].byteSeparateColor[1, 1] = Convert.ToByte(m_setting.SeparateColor_Ripple[1, 1]);
                    EModeData[0].byteSeparateColor[1, 2] = Convert.ToByte(m_setting.SeparateColor_Ripple[1, 2]);
                    EModeData[0].byteSeparateColor[2, 0] = Convert.ToByte(m_setting.SeparateColor_Ripple[2, 0]);
                    EModeData[0].byteSeparateColor[2, 1] = Convert.ToByte(m_setting.SeparateColor_Ripple[2, 1]);
                    EModeData[0].byteSeparateColor[2, 2] = Convert.ToByte(m_setting.SeparateColor_Ripple[2, 2]);
                    EModeData[0].byteSeparateColor[3, 0] = Convert.ToByte(m_setting.SeparateColor_Ripple[3, 0]);
                    EModeData[0].byteSeparateColor[3, 1] = Convert.ToByte(m_setting.SeparateColor_Ripple[3, 1]);
                    EModeData[0].byteSeparateColor[3, 2] = Convert.ToByte(m_setting.SeparateColor_Ripple[3, 2]);
                    EModeData[0].byteSeparateColor[4, 0] = Convert.ToByte(m_setting.SeparateColor_Ripple[4, 0]);
                    EModeData[0].byteSeparateColor[4, 1] = Convert.ToByte(m_setting.SeparateColor_Ripple[4, 1]);
                    EModeData[0].byteSeparateColor[4, 2] = Convert.ToByte(m_setting.SeparateColor_Ripple[4, 2]);
                    EModeData[0].byteSeparateColor[5, 0] = Convert.ToByte(m_setting.SeparateColor_Ripple[5, 0]);
                    EModeData[0].byteSeparateColor[5, 1] = Convert.ToByte(m_setting.SeparateColor_Ripple[5, 1]);
                    EModeData[0].byteSeparateColor[5, 2] = Convert.ToByte(m_setting.SeparateColor_Ripple[5, 2]);
                    EModeData[0].byteSeparateColor[6, 0] = Convert.ToByte(m_setting.SeparateColor_Ripple[6, 0]);
                    EModeData[0].byteSeparateColor[6, 1] = Convert.ToByte(m_setting.SeparateColor_Ripple[6, 1]);
                    EModeData[0].byteSeparateColor[6, 2] = Convert.ToByte(m_setting.SeparateColor_Ripple[6, 2]);

                    // As in Wave, the last separator location (index count − 1) is forced to 100
                    // in both the record and m_setting.SeparateLocation_Ripple, and that 100 is
                    // then saved. An empty canvas gives index −1 and throws.
                    m_setting.SeparateLocation_Ripple[PatternRippleCanvas.Children.Count - 1] = (EModeData[0].byteSeparateLocation[PatternRippleCanvas.Children.Count - 1] = (byte)100);

                    // No background is sent for Ripple, so the background bytes are zeroed.
                    EModeData[0].byteBackgroundR = 0x00;
                    EModeData[0].byteBackgroundG = 0x00;
                    EModeData[0].byteBackgroundB = 0x00;

                    // These shared keys are written inside this path. The random path writes its
                    // own copy above, so neither path skips them.
                    IniHelper.getInstance().setProfile("Lighting", "Speed", EModeData[0].iSpeed.ToString());
                    IniHelper.getInstance().setProfile("Lighting", "Lightness", EModeData[0].byteLightness.ToString());
                    IniHelper.getInstance().setProfile("Lighting", "RandColor", EModeData[0].byteRandColor.ToString());
                    IniHelper.getInstance().setProfile("Lighting", "Direction", EModeData[0].byteDirection.ToString());
                    IniHelper.getInstance().setProfile("Lighting", "Width", EModeData[0].byteWidth.ToString());


                    // Ripple saves into the same "SeparateLocation" keys Wave uses, including
                    // PatternIndex from iSelectedCombobox, so the last of the two saved wins.
                    IniHelper.getInstance().setProfile("SeparateLocation", "PatternIndex", iSelectedCombobox.ToString());
                    IniHelper.getInstance().setProfile("SeparateLocation", "SeparateCount", EModeData[0].byteSeparateCount.ToString());
                    IniHelper.getInstance().setProfile("SeparateLocation", "SeparateLocation1", m_setting.SeparateLocation_Ripple[0].ToString());
                    IniHelper.getInstance().setProfile("SeparateLocation", "SeparateLocation2", m_setting.SeparateLocation_Ripple[1].ToString());
                    IniHelper.getInstance().setProfile("SeparateLocation", "SeparateLocation3", m_setting.SeparateLocation_Ripple[2].ToString());
                    IniHelper.getInstance().setProfile("SeparateLocation", "SeparateLocation4", m_setting.SeparateLocation_Ripple[3].ToString());
                    IniHelper.getInstance().setProfile("SeparateLocation", "SeparateLocation5", m_setting.SeparateLocation_Ripple[4].ToString());
                    IniHelper.getInstance().setProfile("SeparateLocation", "SeparateLocation6", m_setting.SeparateLocation_Ripple[5].ToString());
                    IniHelper.getInstance().setProfile("SeparateLocation", "SeparateLocation7", m_setting.SeparateLocation_Ripple[6].ToString());

                    // This saves the Ripple separator colors under the same "Wave&Ripple" keys as
                    // Wave.
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color01_R", m_setting.SeparateColor_Ripple[0, 0].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color01_G", m_setting.SeparateColor_Ripple[0, 1].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color01_B", m_setting.SeparateColor_Ripple[0, 2].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color02_R", m_setting.SeparateColor_Ripple[1, 0].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color02_G", m_setting.SeparateColor_Ripple[1, 1].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color02_B", m_setting.SeparateColor_Ripple[1, 2].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color03_R", m_setting.SeparateColor_Ripple[2, 0].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color03_G", m_setting.SeparateColor_Ripple[2, 1].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color03_B", m_setting.SeparateColor_Ripple[2, 2].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color04_R", m_setting.SeparateColor_Ripple[3, 0].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color04_G", m_setting.SeparateColor_Ripple[3, 1].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color04_B", m_setting.SeparateColor_Ripple[3, 2].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color05_R", m_setting.SeparateColor_Ripple[4, 0].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color05_G", m_setting.SeparateColor_Ripple[4, 1].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color05_B", m_setting.SeparateColor_Ripple[4, 2].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color06_R", m_setting.SeparateColor_Ripple[5, 0].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color06_G", m_setting.SeparateColor_Ripple[5, 1].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color06_B", m_setting.SeparateColor_Ripple[5, 2].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color07_R", m_setting.SeparateColor_Ripple[6, 0].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color07_G", m_setting.SeparateColor_Ripple[6, 1].ToString());
                    IniHelper.getInstance().setProfile("Wave&Ripple", "Color07_B", m_setting.SeparateColor_Ripple[6, 2].ToString());

                    // byteExt1 = 255 is set only on this non-random Ripple path. No other branch
                    // here assigns byteExt1.
                    EModeData[0].byteExt1 = 255;
                }

                // Ripple is sent as code 5 in both the random and non-random paths.
                Interface.getInstance().setEffect(5, EModeData);
            }
            //Starry_Night
            else if (cbEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Starry Night")) == true)
            {
                // Starry Night duration presets: Short 2, Medium 5, Long 8.
                if (RbtnSpeedShort_DURATION_StarryNight.IsChecked == true) { EModeData[0].iSpeed = 2; }
                if (RbtnSpeedMedium_DURATION_StarryNight.IsChecked == true) { EModeData[0].iSpeed = 5; }
                if (RbtnSpeedLong_DURATION_StarryNight.IsChecked == true) { EModeData[0].iSpeed = 8; }
                // This is the same manual speed override, applied only while AdjustSpeed is
                // visible.
                if ((byte)AdjustSpeed.Visibility == (byte)Visibility.Visible) { int iManualSpeed; if (int.TryParse(AdjustSpeed.Text, out iManualSpeed)) { EModeData[0].iSpeed = iManualSpeed; } }
                if (RBtnStarryNightBrightness_0.IsChecked == true) { EModeData[0].byteLightness = 0; }
                if (RBtnStarryNightBrightness_25.IsChecked == true) { EModeData[0].byteLightness = 25; }
                if (RBtnStarryNightBrightness_50.IsChecked == true) { EModeData[0].byteLightness = 50; }
                if (RBtnStarryNightBrightness_75.IsChecked == true) { EModeData[0].byteLightness = 75; }
                if (RBtnStarryNightBrightness_100.IsChecked == true) { EModeData[0].byteLightness = 100; }

                // byteRandColor starts from m_setting.iTypeRandom. The stars block below
                // overwrites it whenever Single, Double or Random is checked, so this value is
                // sent only if none is. Convert.ToByte throws if iTypeRandom is outside 0–255.
                EModeData[0].byteRandColor = Convert.ToByte(m_setting.iTypeRandom);
                EModeData[0].byteDirection = 0xff;
                EModeData[0].byteWidth = 0xff;



                // The sky and the stars are decided separately. The sky fills only the background
                // bytes, and the stars fill byteColorLevel1/2.
                if (RbtnSingle_SkyStarryNight.IsChecked == true)
                {
                    EModeData[0].byteBackgroundR = Convert.ToByte(m_setting.StarryNight_Sky[0]);
                    EModeData[0].byteBackgroundG = Convert.ToByte(m_setting.StarryNight_Sky[1]);
                    EModeData[0].byteBackgroundB = Convert.ToByte(m_setting.StarryNight_Sky[2]);

                    // The sky color is saved from the converted bytes. "Off" = "0" records that a
                    // sky color is in use.
                    IniHelper.getInstance().setProfile("StarryNight", "BackgroundR", EModeData[0].byteBackgroundR.ToString());
                    IniHelper.getInstance().setProfile("StarryNight", "BackgroundG", EModeData[0].byteBackgroundG.ToString());
                    IniHelper.getInstance().setProfile("StarryNight", "BackgroundB", EModeData[0].byteBackgroundB.ToString());

                    // "Off" is the only key that tells a reload whether the sky was set. The
                    // BackgroundR/G/B values stay saved even when it is "1".
                    IniHelper.getInstance().setProfile("StarryNight", "Off", "0");
                }
                else
                {
                    // With no single sky color, the background is sent as black (all zero).
                    EModeData[0].byteBackgroundR = 0x00;
                    EModeData[0].byteBackgroundG = 0x00;
                    EModeData[0].byteBackgroundB = 0x00;

                    // The sky colors are not rewritten here, so the last saved sky color is kept
                    // for when it is turned back on.
                    IniHelper.getInstance().setProfile("StarryNight", "Off", "1");
                }

                // The star modes form an if/else chain, so Single takes priority over Double, and
                // Double over Random. Starry Night, Current and Rain Drop all use this priority
                // order.
                if (RbtnSingle_StarsStarryNight.IsChecked == true)
                {
                    EModeData[0].byteRandColor = 0x00;
                    EModeData[0].byteSingleDouble = 0x00;
                    // The star colors go into the byteColorLevel1 array (R, G, B at 0, 1, 2)
                    // rather than the byteColor* fields used by Breathing and Reactive.
                    EModeData[0].byteColorLevel1[0] = Convert.ToByte(m_setting.StarryNight_Stars_Single[0]);
                    EModeData[0].byteColorLevel1[1] = Convert.ToByte(m_setting.StarryNight_Stars_Single[1]);
                    EModeData[0].byteColorLevel1[2] = Convert.ToByte(m_setting.StarryNight_Stars_Single[2]);
                    // In single mode the second level is zeroed, so no leftover double color is
                    // sent.
                    EModeData[0].byteColorLevel2[0] = Convert.ToByte(0);
                    EModeData[0].byteColorLevel2[1] = Convert.ToByte(0);
                    EModeData[0].byteColorLevel2[2] = Convert.ToByte(0);

                    IniHelper.getInstance().setProfile("StarryNight", "ColorR", EModeData[0].byteColorLevel1[0].ToString());
                    IniHelper.getInstance().setProfile("StarryNight", "ColorG", EModeData[0].byteColorLevel1[1].ToString());
                    IniHelper.getInstance().setProfile("StarryNight", "ColorB", EModeData[0].byteColorLevel1[2].ToString());
                    IniHelper.getInstance().setProfile("StarryNight", "Single", "1");
                }
                else
                {
                    // Double mode sends Stars_Double01 as level 1 and Stars_Double02 as level 2,
                    // and sets byteSingleDouble to 0x01.
                    if (RbtnDouble_StarsStarryNight.IsChecked == true)
                    {
                        EModeData[0].byteRandColor = 0x00;
                        EModeData[0].byteSingleDouble = 0x01;
                        // The first star color for double mode comes from
                        // m_setting.StarryNight_Stars_Double01.
                        EModeData[0].byteColorLevel1[0] = Convert.ToByte(m_setting.StarryNight_Stars_Double01[0]);
                        EModeData[0].byteColorLevel1[1] = Convert.ToByte(m_setting.StarryNight_Stars_Double01[1]);
                        EModeData[0].byteColorLevel1[2] = Convert.ToByte(m_setting.StarryNight_Stars_Double01[2]);
                        EModeData[0].byteColorLevel2[0] = Convert.ToByte(m_setting.StarryNight_Stars_Double02[0]);
                        EModeData[0].byteColorLevel2[1] = Convert.ToByte(m_setting.StarryNight_Stars_Double02[1]);
                        EModeData[0].byteColorLevel2[2] = Convert.ToByte(m_setting.StarryNight_Stars_Double02[2]);

                        // Both double colors are saved under Color_Double01/02 keys, separate from
                        // the single ColorR/G/B keys.
                        IniHelper.getInstance().setProfile("StarryNight", "Color_Double01_R", EModeData[0].byteColorLevel1[0].ToString());
                        IniHelper.getInstance().setProfile("StarryNight", "Color_Double01_G", EModeData[0].byteColorLevel1[1].ToString());
                        IniHelper.getInstance().setProfile("StarryNight", "Color_Double01_B", EModeData[0].byteColorLevel1[2].ToString());
                        IniHelper.getInstance().setProfile("StarryNight", "Color_Double02_R", EModeData[0].byteColorLevel2[0].ToString());
                        IniHelper.getInstance().setProfile("StarryNight", "Color_Double02_G", EModeData[0].byteColorLevel2[1].ToString());
                        IniHelper.getInstance().setProfile("StarryNight", "Color_Double02_B", EModeData[0].byteColorLevel2[2].ToString());
                        IniHelper.getInstance().setProfile("StarryNight", "Single", "0");
                    }
                    else
                    {
                        // Random is reached only when neither Single nor Double is checked. If
                        // Random is not checked either, the colors are left at their constructor
                        // values and RandColor stays at iTypeRandom.
                        if (RbtnRandom_StarStarryNight.IsChecked == true)
                        {
                            // Random zeroes both color levels and sets byteRandColor to 1.
                            // byteSingleDouble is left as constructed.
                            EModeData[0].byteRandColor = 0x01;
                            EModeData[0].byteColorLevel1[0] = Convert.ToByte(0);
                            EModeData[0].byteColorLevel1[1] = Convert.ToByte(0);
                            EModeData[0].byteColorLevel1[2] = Convert.ToByte(0);
                            EModeData[0].byteColorLevel2[0] = Convert.ToByte(0);
                            EModeData[0].byteColorLevel2[1] = Convert.ToByte(0);
                            EModeData[0].byteColorLevel2[2] = Convert.ToByte(0);
                            IniHelper.getInstance().setProfile("StarryNight", "Single", "0");
                        }
                    }
                }
               
               
                // The saved RandColor is whatever the record ended with: 0, 1, or the iTypeRandom
                // value if no star button matched.
                IniHelper.getInstance().setProfile("Lighting", "Speed", EModeData[0].iSpeed.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Lightness", EModeData[0].byteLightness.ToString());
                IniHelper.getInstance().setProfile("Lighting", "RandColor", EModeData[0].byteRandColor.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Direction", EModeData[0].byteDirection.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Width", EModeData[0].byteWidth.ToString());

                // Starry Night's record carries code 6.
                EModeData[0].byteSelectedEffect = Convert.ToByte(6);

                // Starry Night is sent as code 6.
                Interface.getInstance().setEffect(6, EModeData);
            }
            //Quicksand
            else if (cbEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Quicksand")) == true)
            {
                // Quicksand speed presets: Slow 11, Medium 7, Fast 5.
                if (RbtnSpeedSlow_Quicksand.IsChecked == true) { EModeData[0].iSpeed = 11; }
                if (RbtnSpeedMedium_Quicksand.IsChecked == true) { EModeData[0].iSpeed = 7; }
                if (RbtnSpeedFast_Quicksand.IsChecked == true) { EModeData[0].iSpeed = 5; }
                // This is the same manual speed override as the other timed effects.
                if ((byte)AdjustSpeed.Visibility == (byte)Visibility.Visible) { int iManualSpeed; if (int.TryParse(AdjustSpeed.Text, out iManualSpeed)) { EModeData[0].iSpeed = iManualSpeed; } }
                if (RBtnQuicksandBrightness_0.IsChecked == true) { EModeData[0].byteLightness = 0; }
                if (RBtnQuicksandBrightness_25.IsChecked == true) { EModeData[0].byteLightness = 25; }
                if (RBtnQuicksandBrightness_50.IsChecked == true) { EModeData[0].byteLightness = 50; }
                if (RBtnQuicksandBrightness_75.IsChecked == true) { EModeData[0].byteLightness = 75; }
                if (RBtnQuicksandBrightness_100.IsChecked == true) { EModeData[0].byteLightness = 100; }

                // byteRandColor starts from m_setting.iTypeRandom. The Single and Random blocks
                // below overwrite it to 0 or 1. Because those are independent ifs, it stays at
                // iTypeRandom only if neither is checked.
                EModeData[0].byteRandColor = Convert.ToByte(m_setting.iTypeRandom);
                // Quicksand has no double mode here, so byteSingleDouble is fixed at 0.
                EModeData[0].byteSingleDouble = 0x00;
                // Quicksand offers only Up (6) and Down (2), using the same codes as Wave. With
                // neither checked, byteDirection keeps its constructor value.
                if (RbtnDiractionUp_Quicksand.IsChecked == true) { EModeData[0].byteDirection = 6; }
                if (RbtnDiractionDown_Quicksand.IsChecked == true) { EModeData[0].byteDirection = 2; }
                // Quicksand has no width control, so the width is fixed at 0xff.
                EModeData[0].byteWidth = 0xff;

                // Single mode sends six colors, one per row field (Row1 to Row6), taken from
                // QuicksandColor01 to 06 on m_setting with R, G, B at indices 0, 1 and 2.
                if (RbtnSingle_Quicksand.IsChecked == true)
                {
                    EModeData[0].byteRandColor = 0x00;
                    // Any value outside 0–255 in these arrays makes Convert.ToByte throw before
                    // the profile is written or setEffect is called.
                    EModeData[0].byteColorR_Row1 = Convert.ToByte(m_setting.QuicksandColor01[0]);
                    EModeData[0].byteColorG_Row1 = Convert.ToByte(m_setting.QuicksandColor01[1]);
                    EModeData[0].byteColorB_Row1 = Convert.ToByte(m_setting.QuicksandColor01[2]);
                    EModeData[0].byteColorR_Row2 = Convert.ToByte(m_setting.QuicksandColor02[0]);
                    EModeData[0].byteColorG_Row2 = Convert.ToByte(m_setting.QuicksandColor02[1]);
                    EModeData[0].byteColorB_Row2 = Convert.ToByte(m_setting.QuicksandColor02[2]);
                    EModeData[0].byteColorR_Row3 = Convert.ToByte(m_setting.QuicksandColor03[0]);
                    EModeData[0].byteColorG_Row3 = Convert.ToByte(m_setting.QuicksandColor03[1]);
                    EModeData[0].byteColorB_Row3 = Convert.ToByte(m_setting.QuicksandColor03[2]);
                    EModeData[0].byteColorR_Row4 = Convert.ToByte(m_setting.QuicksandColor04[0]);
                    EModeData[0].byteColorG_Row4 = Convert.ToByte(m_setting.QuicksandColor04[1]);
                    EModeData[0].byteColorB_Row4 = Convert.ToByte(m_setting.QuicksandColor04[2]);
                    EModeData[0].byteColorR_Row5 = Convert.ToByte(m_setting.QuicksandColor05[0]);
                    EModeData[0].byteColorG_Row5 = Convert.ToByte(m_setting.QuicksandColor05[1]);
                    EModeData[0].byteColorB_Row5 = Convert.ToByte(m_setting.QuicksandColor05[2]);
                    EModeData[0].byteColorR_Row6 = Convert.ToByte(m_setting.QuicksandColor06[0]);
                    EModeData[0].byteColorG_Row6 = Convert.ToByte(m_setting.QuicksandColor06[1]);
                    EModeData[0].byteColorB_Row6 = Convert.ToByte(m_setting.QuicksandColor06[2]);
                }
                // Random zeroes all eighteen row bytes and sets byteRandColor to 1.
                if (RbtnRandom_Quicksand.IsChecked == true)
                {
                    EModeData[0].byteRandColor = 0x01;
                    EModeData[0].byteColorR_Row1 = Convert.ToByte(0);
                    EModeData[0].byteColorG_Row1 = Convert.ToByte(0);
                    EModeData[0].byteColorB_Row1 = Convert.ToByte(0);
                    EModeData[0].byteColorR_Row2 = Convert.ToByte(0);
                    EModeData[0].byteColorG_Row2 = Convert.ToByte(0);
                    EModeData[0].byteColorB_Row2 = Convert.ToByte(0);
                    EModeData[0].byteColorR_Row3 = Convert.ToByte(0);
                    EModeData[0].byteColorG_Row3 = Convert.ToByte(0);
                    EModeData[0].byteColorB_Row3 = Convert.ToByte(0);
                    EModeData[0].byteColorR_Row4 = Convert.ToByte(0);
                    EModeData[0].byteColorG_Row4 = Convert.ToByte(0);
                    EModeData[0].byteColorB_Row4 = Convert.ToByte(0);
                    EModeData[0].byteColorR_Row5 = Convert.ToByte(0);
                    EModeData[0].byteColorG_Row5 = Convert.ToByte(0);
                    EModeData[0].byteColorB_Row5 = Convert.ToByte(0);
                    EModeData[0].byteColorR_Row6 = Convert.ToByte(0);
                    EModeData[0].byteColorG_Row6 = Convert.ToByte(0);
                    EModeData[0].byteColorB_Row6 = Convert.ToByte(0);
                }
               
                // RandColor is saved from the record, so Random stores "1" and Single stores "0".
                IniHelper.getInstance().setProfile("Lighting", "Speed", EModeData[0].iSpeed.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Lightness", EModeData[0].byteLightness.ToString());
                IniHelper.getInstance().setProfile("Lighting", "RandColor", EModeData[0].byteRandColor.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Direction", EModeData[0].byteDirection.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Width", EModeData[0].byteWidth.ToString());

                // All six row colors are saved from m_setting in both modes. Unlike the other
                // effects, this happens even in random mode, where they were not sent.
                IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor01_R", m_setting.QuicksandColor01[0].ToString());
                IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor01_G", m_setting.QuicksandColor01[1].ToString());
                IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor01_B", m_setting.QuicksandColor01[2].ToString());

                IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor02_R", m_setting.QuicksandColor02[0].ToString());
                IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor02_G", m_setting.QuicksandColor02[1].ToString());
                IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor02_B", m_setting.QuicksandColor02[2].ToString());

                IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor03_R", m_setting.QuicksandColor03[0].ToString());
                IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor03_G", m_setting.QuicksandColor03[1].ToString());
                IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor03_B", m_setting.QuicksandColor03[2].ToString());

                IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor04_R", m_setting.QuicksandColor04[0].ToString());
                IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor04_G", m_setting.QuicksandColor04[1].ToString());
                IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor04_B", m_setting.QuicksandColor04[2].ToString());

                IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor05_R", m_setting.QuicksandColor05[0].ToString());
                IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor05_G", m_setting.QuicksandColor05[1].ToString());
                IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor05_B", m_setting.QuicksandColor05[2].ToString());

                IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor06_R", m_setting.QuicksandColor06[0].ToString());
                IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor06_G", m_setting.QuicksandColor06[1].ToString());
                IniHelper.getInstance().setProfile("Quicksand", "QuicksandColor06_B", m_setting.QuicksandColor06[2].ToString());

                // Quicksand's record carries code 7.
                EModeData[0].byteSelectedEffect = Convert.ToByte(7);

                // Quicksand is sent as code 7.
                Interface.getInstance().setEffect(7, EModeData);
            }
            //Current
            else if (cbEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Current")) == true)
            {
                // Current duration presets: Short 7, Medium 11, Long 15.
                if (RbtnSpeedShort_DURATION_Current.IsChecked == true) { EModeData[0].iSpeed = 7; }
                if (RbtnSpeedMedium_DURATION_Current.IsChecked == true) { EModeData[0].iSpeed = 11; }
                if (RbtnSpeedLong_DURATION_Current.IsChecked == true) { EModeData[0].iSpeed = 15; }
                if ((byte)AdjustSpeed.Visibility == (byte)Visibility.Visible) { int iManualSpeed; if (int.TryParse(AdjustSpeed.Text, out iManualSpeed)) { EModeData[0].iSpeed = iManualSpeed; } }
                if (RBtnCurrentBrightness_0.IsChecked == true) { EModeData[0].byteLightness = 0; }
                if (RBtnCurrentBrightness_25.IsChecked == true) { EModeData[0].byteLightness = 25; }
                if (RBtnCurrentBrightness_50.IsChecked == true) { EModeData[0].byteLightness = 50; }
                if (RBtnCurrentBrightness_75.IsChecked == true) { EModeData[0].byteLightness = 75; }
                if (RBtnCurrentBrightness_100.IsChecked == true) { EModeData[0].byteLightness = 100; }

                // As in Starry Night, byteRandColor starts from iTypeRandom and is overwritten by
                // whichever star mode is checked.
                EModeData[0].byteRandColor = Convert.ToByte(m_setting.iTypeRandom);
                EModeData[0].byteDirection = 0xff;
                EModeData[0].byteWidth = 0xff;

                // The sky color, if single, comes from m_setting.Current_Sky into the background
                // bytes and is saved with "Off" = "0". Otherwise the background is black and "Off"
                // = "1".
                if (RbtnSingle_SkyCurrent.IsChecked == true)
                {
                    EModeData[0].byteBackgroundR = Convert.ToByte(m_setting.Current_Sky[0]);
                    EModeData[0].byteBackgroundG = Convert.ToByte(m_setting.Current_Sky[1]);
                    EModeData[0].byteBackgroundB = Convert.ToByte(m_setting.Current_Sky[2]);

                    IniHelper.getInstance().setProfile("Current", "BackgroundR", EModeData[0].byteBackgroundR.ToString());
                    IniHelper.getInstance().setProfile("Current", "BackgroundG", EModeData[0].byteBackgroundG.ToString());
                    IniHelper.getInstance().setProfile("Current", "BackgroundB", EModeData[0].byteBackgroundB.ToString());

                    IniHelper.getInstance().setProfile("Current", "Off", "0");
                }
                else
                {
                    // With no single sky color, the background is sent as zeros and the previously
                    // saved Current sky color is left untouched.
                    EModeData[0].byteBackgroundR = 0x00;
                    EModeData[0].byteBackgroundG = 0x00;
                    EModeData[0].byteBackgroundB = 0x00;

                    IniHelper.getInstance().setProfile("Current", "Off", "1");
                }

                // Current's star modes follow the Starry Night pattern: an else chain with Single
                // over Double over Random, with colors in byteColorLevel1/2.
                if (RbtnSingle_StarsCurrent.IsChecked == true)
                {
                    EModeData[0].byteRandColor = 0x00;
                    EModeData[0].byteSingleDouble = 0x00;
                    EModeData[0].byteColorLevel1[0] = Convert.ToByte(m_setting.Current_Stars_Single[0]);
                    EModeData[0].byteColorLevel1[1] = Convert.ToByte(m_setting.Current_Stars_Single[1]);
                    EModeData[0].byteColorLevel1[2] = Convert.ToByte(m_setting.Current_Stars_Single[2]);
                    EModeData[0].byteColorLevel2[0] = 0x00;
                    EModeData[0].byteColorLevel2[1] = 0x00;
                    EModeData[0].byteColorLevel2[2] = 0x00;

                    IniHelper.getInstance().setProfile("Current", "ColorR", EModeData[0].byteColorLevel1[0].ToString());
                    IniHelper.getInstance().setProfile("Current", "ColorG", EModeData[0].byteColorLevel1[1].ToString());
                    IniHelper.getInstance().setProfile("Current", "ColorB", EModeData[0].byteColorLevel1[2].ToString());
                    IniHelper.getInstance().setProfile("Current", "Single", "1");
                }
                else
                {
                    // Double mode takes Current_Stars_Double01 for level 1 and
                    // Current_Stars_Double02 for level 2, and saves both under Color_Double01/02.
                    if (RbtnDouble_StarsCurrent.IsChecked == true)
                    {
                        EModeData[0].byteRandColor = 0x00;
                        EModeData[0].byteSingleDouble = 0x01;
                        EModeData[0].byteColorLevel1[0] = Convert.ToByte(m_setting.Current_Stars_Double01[0]);
                        EModeData[0].byteColorLevel1[1] = Convert.ToByte(m_setting.Current_Stars_Double01[1]);
                        EModeData[0].byteColorLevel1[2] = Convert.ToByte(m_setting.Current_Stars_Double01[2]);
                        EModeData[0].byteColorLevel2[0] = Convert.ToByte(m_setting.Current_Stars_Double02[0]);
                        EModeData[0].byteColorLevel2[1] = Convert.ToByte(m_setting.Current_Stars_Double02[1]);
                        EModeData[0].byteColorLevel2[2] = Convert.ToByte(m_setting.Current_Stars_Double02[2]);

                        IniHelper.getInstance().setProfile("Current", "Color_Double01_R", EModeData[0].byteColorLevel1[0].ToString());
                        IniHelper.getInstance().setProfile("Current", "Color_Double01_G", EModeData[0].byteColorLevel1[1].ToString());
                        IniHelper.getInstance().setProfile("Current", "Color_Double01_B", EModeData[0].byteColorLevel1[2].ToString());
                        IniHelper.getInstance().setProfile("Current", "Color_Double02_R", EModeData[0].byteColorLevel2[0].ToString());
                        IniHelper.getInstance().setProfile("Current", "Color_Double02_G", EModeData[0].byteColorLevel2[1].ToString());
                        IniHelper.getInstance().setProfile("Current", "Color_Double02_B", EModeData[0].byteColorLevel2[2].ToString());
                        IniHelper.getInstance().setProfile("Current", "Single", "0");
                    }
                    else
                    {
                        // If none of the three star buttons is checked, the color levels keep
                        // their constructor values and RandColor stays at iTypeRandom.
                        if (RbtnRandom_StarCurrent.IsChecked == true)
                        {
                            EModeData[0].byteRandColor = 0x01;
                            EModeData[0].byteColorLevel1[0] = Convert.ToByte(0);
                            EModeData[0].byteColorLevel1[1] = Convert.ToByte(0);
                            EModeData[0].byteColorLevel1[2] = Convert.ToByte(0);
                            EModeData[0].byteColorLevel2[0] = Convert.ToByte(0);
                            EModeData[0].byteColorLevel2[1] = Convert.ToByte(0);
                            EModeData[0].byteColorLevel2[2] = Convert.ToByte(0);

                            IniHelper.getInstance().setProfile("Current", "Single", "0");
                        }
                    }
                }
               
                // These shared keys reflect Current's own speed, brightness and final RandColor.
                // Direction and Width are saved as "255".
                IniHelper.getInstance().setProfile("Lighting", "Speed", EModeData[0].iSpeed.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Lightness", EModeData[0].byteLightness.ToString());
                IniHelper.getInstance().setProfile("Lighting", "RandColor", EModeData[0].byteRandColor.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Direction", EModeData[0].byteDirection.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Width", EModeData[0].byteWidth.ToString());

                EModeData[0].byteSelectedEffect = Convert.ToByte(8);

                // Current is sent as code 8.
                Interface.getInstance().setEffect(8, EModeData);
            }
            //Rain_Drop
            else if (cbEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Rain Drop")) == true)
            {
                // Rain Drop duration presets: Short 6, Medium 9, Long 13.
                if (RbtnSpeedShort_DURATION_RainDrop.IsChecked == true) { EModeData[0].iSpeed = 6; }
                if (RbtnSpeedMedium_DURATION_RainDrop.IsChecked == true) { EModeData[0].iSpeed = 9; }
                if (RbtnSpeedLong_DURATION_RainDrop.IsChecked == true) { EModeData[0].iSpeed = 13; }
                if ((byte)AdjustSpeed.Visibility == (byte)Visibility.Visible) { int iManualSpeed; if (int.TryParse(AdjustSpeed.Text, out iManualSpeed)) { EModeData[0].iSpeed = iManualSpeed; } }
                if (RBtnRainDropBrightness_0.IsChecked == true) { EModeData[0].byteLightness = 0; }
                if (RBtnRainDropBrightness_25.IsChecked == true) { EModeData[0].byteLightness = 25; }
                if (RBtnRainDropBrightness_50.IsChecked == true) { EModeData[0].byteLightness = 50; }
                if (RBtnRainDropBrightness_75.IsChecked == true) { EModeData[0].byteLightness = 75; }
                if (RBtnRainDropBrightness_100.IsChecked == true) { EModeData[0].byteLightness = 100; }

                // byteRandColor starts from m_setting.iTypeRandom and is replaced by the star-mode
                // block when Single, Double or Random is checked.
                EModeData[0].byteRandColor = Convert.ToByte(m_setting.iTypeRandom);
                EModeData[0].byteDirection = 0xff;
                EModeData[0].byteWidth = 0xff;

                // The sky color, if single, comes from m_setting.RainDrop_Sky into the background
                // and is saved under "RainDrop" with "Off" = "0".
                if (RbtnSingle_SkyRainDrop.IsChecked == true)
                {
                    EModeData[0].byteBackgroundR = Convert.ToByte(m_setting.RainDrop_Sky[0]);
                    EModeData[0].byteBackgroundG = Convert.ToByte(m_setting.RainDrop_Sky[1]);
                    EModeData[0].byteBackgroundB = Convert.ToByte(m_setting.RainDrop_Sky[2]);

                    IniHelper.getInstance().setProfile("RainDrop", "BackgroundR", EModeData[0].byteBackgroundR.ToString());
                    IniHelper.getInstance().setProfile("RainDrop", "BackgroundG", EModeData[0].byteBackgroundG.ToString());
                    IniHelper.getInstance().setProfile("RainDrop", "BackgroundB", EModeData[0].byteBackgroundB.ToString());

                    IniHelper.getInstance().setProfile("RainDrop", "Off", "0");
                }
                else
                {
                    EModeData[0].byteBackgroundR = 0x00;
                    EModeData[0].byteBackgroundG = 0x00;
                    EModeData[0].byteBackgroundB = 0x00;

                    IniHelper.getInstance().setProfile("RainDrop", "Off", "1");
                }


                // Rain Drop's star modes use the same else chain: Single, then Double, then
                // Random. Colors go into byteColorLevel1/2 and are saved under "RainDrop".
                if (RbtnSingle_StarsRainDrop.IsChecked == true)
                {
                    EModeData[0].byteRandColor = 0x00;
                    EModeData[0].byteSingleDouble = 0x00;
                    EModeData[0].byteColorLevel1[0] = Convert.ToByte(m_setting.RainDrop_Stars_Single[0]);
                    EModeData[0].byteColorLevel1[1] = Convert.ToByte(m_setting.RainDrop_Stars_Single[1]);
                    EModeData[0].byteColorLevel1[2] = Convert.ToByte(m_setting.RainDrop_Stars_Single[2]);
                    EModeData[0].byteColorLevel2[0] = Convert.ToByte(0);
                    EModeData[0].byteColorLevel2[1] = Convert.ToByte(0);
                    EModeData[0].byteColorLevel2[2] = Convert.ToByte(0);

                    IniHelper.getInstance().setProfile("RainDrop", "ColorR", EModeData[0].byteColorLevel1[0].ToString());
                    IniHelper.getInstance().setProfile("RainDrop", "ColorG", EModeData[0].byteColorLevel1[1].ToString());
                    IniHelper.getInstance().setProfile("RainDrop", "ColorB", EModeData[0].byteColorLevel1[2].ToString());
                    IniHelper.getInstance().setProfile("RainDrop", "Single", "1");
                }
                else
                {
                    // Double mode sends RainDrop_Stars_Double01 as level 1 and
                    // RainDrop_Stars_Double02 as level 2, with byteSingleDouble set to 0x01.
                    if (RbtnDouble_StarsRainDrop.IsChecked == true)
                    {
                        EModeData[0].byteRandColor = 0x00;
                        EModeData[0].byteSingleDouble = 0x01;
                        EModeData[0].byteColorLevel1[0] = Convert.ToByte(m_setting.RainDrop_Stars_Double01[0]);
                        EModeData[0].byteColorLevel1[1] = Convert.ToByte(m_setting.RainDrop_Stars_Double01[1]);
                        EModeData[0].byteColorLevel1[2] = Convert.ToByte(m_setting.RainDrop_Stars_Double01[2]);
                        EModeData[0].byteColorLevel2[0] = Convert.ToByte(m_setting.RainDrop_Stars_Double02[0]);
                        EModeData[0].byteColorLevel2[1] = Convert.ToByte(m_setting.RainDrop_Stars_Double02[1]);
                        EModeData[0].byteColorLevel2[2] = Convert.ToByte(m_setting.RainDrop_Stars_Double02[2]);

                        IniHelper.getInstance().setProfile("RainDrop", "Color_Double01_R", EModeData[0].byteColorLevel1[0].ToString());
                        IniHelper.getInstance().setProfile("RainDrop", "Color_Double01_G", EModeData[0].byteColorLevel1[1].ToString());
                        IniHelper.getInstance().setProfile("RainDrop", "Color_Double01_B", EModeData[0].byteColorLevel1[2].ToString());
                        IniHelper.getInstance().setProfile("RainDrop", "Color_Double02_R", EModeData[0].byteColorLevel2[0].ToString());
                        IniHelper.getInstance().setProfile("RainDrop", "Color_Double02_G", EModeData[0].byteColorLevel2[1].ToString());
                        IniHelper.getInstance().setProfile("RainDrop", "Color_Double02_B", EModeData[0].byteColorLevel2[2].ToString());
                        IniHelper.getInstance().setProfile("RainDrop", "Single", "0");
                    }
                    else
                    {
                        // Random zeroes both levels and saves only "Single" = "0", keeping the
                        // stored single and double colors.
                        if (RbtnRandom_StarRainDrop.IsChecked == true)
                        {
                            EModeData[0].byteRandColor = 0x01;
                            EModeData[0].byteColorLevel1[0] = Convert.ToByte(0);
                            EModeData[0].byteColorLevel1[1] = Convert.ToByte(0);
                            EModeData[0].byteColorLevel1[2] = Convert.ToByte(0);
                            EModeData[0].byteColorLevel2[0] = Convert.ToByte(0);
                            EModeData[0].byteColorLevel2[1] = Convert.ToByte(0);
                            EModeData[0].byteColorLevel2[2] = Convert.ToByte(0);

                            IniHelper.getInstance().setProfile("RainDrop", "Single", "0");
                        }
                    }
                }
               
                // Saves Rain Drop's values into the shared keys, replacing whatever effect was
                // saved there before.
                IniHelper.getInstance().setProfile("Lighting", "Speed", EModeData[0].iSpeed.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Lightness", EModeData[0].byteLightness.ToString());
                IniHelper.getInstance().setProfile("Lighting", "RandColor", EModeData[0].byteRandColor.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Direction", EModeData[0].byteDirection.ToString());
                IniHelper.getInstance().setProfile("Lighting", "Width", EModeData[0].byteWidth.ToString());

                EModeData[0].byteSelectedEffect = Convert.ToByte(9);

                // Rain Drop is sent as code 9.
                Interface.getInstance().setEffect(9, EModeData);
            }
            //Off
            else if (cbEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Off")) == true)
            {
                // Off is tested last, so any combo text that also contains an earlier effect's
                // localized name is handled by that earlier branch instead. Only
                // byteSelectedEffect is set, to 0xfe, and no profile keys besides the Effect index
                // are written.
                EModeData[0].byteSelectedEffect = Convert.ToByte(0xfe);
                // Off is sent with 0xff as the first argument, while the record carries 0xfe. This
                // is the only branch where the two differ.
                Interface.getInstance().setEffect(0xff, EModeData);
            }
        }
    }
}
