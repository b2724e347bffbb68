/*
 * Saves one key group's custom lighting effect into the current profile. It first writes the
 * profile-level entries and this group's list-view index through IniHelper. It then walks every
 * cell of a COL-by-8 grid and fills the matching CustomEffectSettings entry with string values
 * chosen by the group's effect code. Finally it passes the whole CustomEffectInfo to XmlHelper,
 * which writes it to the file. Per-group values come from arrays and m_settings indexed by
 * iKeyCount, while m_protocolInfo.groupMap.byteSelectEffect decides which cells are rewritten. The
 * settings list is built once and reused, so values from earlier calls stay in any cell this call
 * does not touch.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Animation;
using System.Timers;
using System.Windows.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Drawing.Drawing2D;

namespace IxdaDex
{
    /// <summary>
    /// Customize_Effect.xaml 
    /// </summary>
    public partial class Customize_Effect : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Records the effect of key group iKeyCount for profile iProfile. iProfile is zero-based
        /// and is used only for the ini entries; the XML write at the end takes its profile index
        /// from MainPage. iKeyCount indexes every per-group array read below (iEffect_Number,
        /// iEffect_Group, iCEColorLevel1, iCEColorLevel2, iCEBackgroundColor, m_settings,
        /// m_bCheckedKey and effectModeData), so it must be a valid index into all of them. The
        /// method returns nothing; its results are the ini entries, the changed list entries in
        /// m_customEffectInfo, and the file write done by XmlHelper.
        /// </summary>
        private void inifunction_ckKey(int iProfile, int iKeyCount)
        {
            // iIndex stays 0 for the whole method. It supplies the list-view value when the
            // group's effect number is 0, and the strEffect value of static cells. In both places
            // the effect number is also 0, so the stored text is "0" either way. Giving iIndex a
            // different value would make static cells and their list-view entry disagree with
            // iEffect_Number.
            int iIndex=0;
            // i runs over the COL rows and j over the 8 columns of the key grid. Cell (i, j)
            // always maps to list slot 8 * i + j. For example, i = 2 and j = 3 give slot 19, and
            // the last cell (COL - 1, 7) gives slot 8 * COL - 1.
            int i, j;

            //  m_customEffectInfo Initial
            if (m_customEffectInfo == null) m_customEffectInfo = new CustomEffectInfo();
            // The list is built only when it is null, and the loops below then index slots up to 8
            // * COL - 1. A list that was assigned elsewhere must therefore hold at least COL * 8
            // entries, or the indexing below throws an out-of-range exception.
            if (m_customEffectInfo.customEffectSettings == null)
            {
                m_customEffectInfo.customEffectSettings = new List<CustomEffectSettings>();
                // Entries are added row by row, eight per row, so the nth added entry is the one
                // that 8 * i + j addresses later. Changing the loop order or the inner count of 8
                // would shift every cell onto the wrong settings entry.
                for (i = 0; i < COL; i++)
                {
                    // The 8 here must match the 8 used in the slot formula 8 * i + j and as the
                    // inner bound of the field-setting loop. If one of them changes without the
                    // others, cells land on the wrong entries or beyond the end of the list.
                    for (j = 0; j < 8; j++)
                    {
                        // Each cell gets its own new object, so writing a field of one slot never
                        // changes another slot. Its starting field values are whatever the
                        // CustomEffectSettings constructor sets, and these stay in place for cells
                        // that the grid pass never reaches.
                        CustomEffectSettings customEffectSettings = new CustomEffectSettings();
                        // After both loops the list holds exactly COL * 8 entries, for example 48
                        // when COL is 6.
                        m_customEffectInfo.customEffectSettings.Add(customEffectSettings);
                    }
                }
            }

            //m_customEffectInfo Initial

            IniHelper.getInstance().setCEProfileIndex(iProfile + 1);
            // The name is rebuilt from the index on every call, so iProfile 0 gives "Profile 1".
            // Any other name under this key is replaced each time a key group is saved.
            IniHelper.getInstance().setCEProfile("Profile", "Name", "Profile " + (iProfile + 1).ToString());
            // The "Customize Effect" flag is always written as "1" for a profile saved through
            // this method, so the profile is marked as holding a custom effect.
            IniHelper.getInstance().setCEProfile("Profile", "Customize Effect", "1");
            // The count is read from lvEffect when the method runs, so it reflects any rows added
            // to or removed from the list view before the call. With three groups in the list, "3"
            // is written.
            IniHelper.getInstance().setCEProfile("Profile", "Group Listview Count", lvEffect.Items.Count.ToString());
            // "Default" is always written as "0" here, so saving a custom effect clears it for
            // this profile on every call.
            IniHelper.getInstance().setCEProfile("Profile", "Default", "0");
           
            // Only the list-view value differs between the two branches; both run GamePresetini
            // first when m_bGamePresetflag is set. The first branch is taken only when the effect
            // number is 0, and iIndex is also 0, so both branches store the group's effect number
            // as text.
            if (iEffect_Number[iKeyCount] == 0)
            {
                // When the flag is set, GamePresetini runs with this group's index before its
                // list-view entry is written, so it runs before the cell pass and before the XML
                // write.
                if (m_bGamePresetflag == true)
                {
                    // The call is the same as in the other branch, so the game-preset step does
                    // not depend on which effect the group holds.
                    GamePresetini(iKeyCount);
                }
                // The key is one-based: iKeyCount 2 writes "Index3". The value is iIndex, which is
                // "0" here.
                IniHelper.getInstance().setCEProfile("List View", ("Index" + (iKeyCount + 1).ToString() ), iIndex.ToString());
            }
            else
            {
                // This is the same game-preset step as in the zero-effect branch. It is repeated
                // so that it runs whatever the effect number is.
                if (m_bGamePresetflag == true)
                {
                    GamePresetini(iKeyCount);
                }
                // This stores the effect code under the group's one-based key. For example, a wave
                // group (code 4) at iKeyCount 2 writes "4" under "Index3". The code is written as
                // decimal text.
                IniHelper.getInstance().setCEProfile("List View", ("Index" + (iKeyCount + 1).ToString()), iEffect_Number[iKeyCount].ToString());
            }

            //  m_customEffectInfo set field
            for (i = 0; i < COL; i++)
            {
                for (j = 0; j < 8; j++)
                {
                    // A cell qualifies when its stored code equals this group's effect number or
                    // equals 0x08. For example, for a breath group (code 1), cells holding 1 or
                    // 0x08 qualify and cells holding 4 do not. Qualifying cells are marked as
                    // checked before the key's own check state is tested.
                    if (m_protocolInfo.groupMap.byteSelectEffect[i, j] == iEffect_Number[iKeyCount] || m_protocolInfo.groupMap.byteSelectEffect[i, j] == 0x08)      
                    {
                        // strIscheck is set to "1" for every qualifying cell, even when
                        // m_bCheckedKey is false for this key. Such cells get only this flag, and
                        // every other field keeps the value from an earlier call or from the
                        // constructor.
                        m_customEffectInfo.customEffectSettings[8 * i + j].strIscheck = "1";

                        // Each branch below tests the effect code and the key's check state
                        // together. A qualifying cell whose key is not checked, or whose group
                        // uses a code outside the ones listed (0 to 9), skips every branch and
                        // gets only the strIscheck flag set above.
                        if (iEffect_Number[iKeyCount] == 0 && m_bCheckedKey[iKeyCount, i, j] == true)    //  static
                        {
                            // strEffect takes iIndex, which is 0 and matches the static code
                            // tested in this branch. The other branches take the value from
                            // iEffect_Number instead.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strEffect = Convert.ToString (iIndex);
                            // The group number goes only into the field for this cell's effect,
                            // and the other nine group fields are set to "0". A cell therefore
                            // shows at most one non-zero group, and it shows none when
                            // iEffect_Group is 0.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Static = Convert.ToString (iEffect_Group[iKeyCount]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Breath = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Colorcycle = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Wave = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Ripple = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Reactive = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Starrynight = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Quicksand = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Current = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_RainDrop = "0";
                            // Static cells use no wave-style pattern, so the model number, colour
                            // count and all seven pattern slots are cleared to empty strings. Only
                            // the wave and ripple branches fill these fields.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern_Model_No = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern_Color_Count = "";
                            // Each of the seven pattern slots has a position value and an R, G and
                            // B value. All 28 fields are cleared here so that nothing from an
                            // earlier wave or ripple save stays on this cell.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_ColorB = "";
                            // The first colour level is copied from the group's RGB row, where
                            // index 0 is red, 1 is green and 2 is blue. For example, a row of 255,
                            // 128, 0 is stored as "255", "128" and "0".
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1R = Convert.ToString(iCEColorLevel1[iKeyCount, 0]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1G = Convert.ToString(iCEColorLevel1[iKeyCount, 1]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1B = Convert.ToString(iCEColorLevel1[iKeyCount, 2]); 
                            // The second colour level uses the same RGB layout from
                            // iCEColorLevel2. Both levels are written even though the static
                            // branch records no speed or direction.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2R = Convert.ToString(iCEColorLevel2[iKeyCount, 0]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2G = Convert.ToString(iCEColorLevel2[iKeyCount, 1]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2B = Convert.ToString(iCEColorLevel2[iKeyCount, 2]);
                            // The background colour comes from iCEBackgroundColor using the same
                            // R, G, B index order.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strBackGroundColorR = Convert.ToString(iCEBackgroundColor[iKeyCount, 0]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strBackGroundColorG = Convert.ToString(iCEBackgroundColor[iKeyCount, 1]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strBackGroundColorB = Convert.ToString(iCEBackgroundColor[iKeyCount, 2]);
                            // The pattern index, random flag, sky flag and the six sand-row
                            // colours have no use for a static cell, so they are cleared. This
                            // stops values from an earlier save of this cell from staying in the
                            // file.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Partern_Index = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Random = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Sky_ON_OFF = "";
                            // The sand rows hold eighteen values, six rows of R, G and B. Only the
                            // quicksand branch fills them, and the 0xFE branch sets them to fixed
                            // values.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorB = "";
                            // Speed and direction are cleared, so brightness is the only motion or
                            // level setting that a static cell keeps.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strSpeed = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strDirection = "";
                            // Brightness is written as decimal text from the group's m_settings
                            // entry. For example, a byteBrightness of 3 is stored as "3".
                            m_customEffectInfo.customEffectSettings[8 * i + j].strLightness = Convert.ToString(m_settings[iKeyCount].byteBrightness);
                            // Thickness and the single/double flag are cleared because the static
                            // branch writes no value for them.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strThickness = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strSingleDouble = "";
                        }
                        else if (iEffect_Number[iKeyCount] == 1 && m_bCheckedKey[iKeyCount, i, j] == true)   // breath
                        {
                            // strEffect is taken from the effect number here, so it is "1" for
                            // breath. This is the same text the list-view entry received.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strEffect = Convert.ToString(iEffect_Number[iKeyCount]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Static = "0";
                            // The group goes into the breath field and the static field is zeroed.
                            // This is the reverse of the static branch, so switching a cell
                            // between the two effects leaves only one group field set.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Breath = Convert.ToString(iEffect_Group[iKeyCount]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Colorcycle = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Wave = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Ripple = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Reactive = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Starrynight = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Quicksand = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Current = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_RainDrop = "0";
                            // Breath cells use no pattern, so the model, count and seven pattern
                            // slots are cleared as in the static branch.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern_Model_No = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern_Color_Count = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_ColorB = "";
                            // Both colour levels and the background are copied from the group's
                            // RGB rows, in the same way as for static cells.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1R = Convert.ToString(iCEColorLevel1[iKeyCount, 0]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1G = Convert.ToString(iCEColorLevel1[iKeyCount, 1]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1B = Convert.ToString(iCEColorLevel1[iKeyCount, 2]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2R = Convert.ToString(iCEColorLevel2[iKeyCount, 0]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2G = Convert.ToString(iCEColorLevel2[iKeyCount, 1]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2B = Convert.ToString(iCEColorLevel2[iKeyCount, 2]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strBackGroundColorR = Convert.ToString(iCEBackgroundColor[iKeyCount, 0]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strBackGroundColorG = Convert.ToString(iCEBackgroundColor[iKeyCount, 1]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strBackGroundColorB = Convert.ToString(iCEBackgroundColor[iKeyCount, 2]);
                            // The pattern index is cleared, but the random flag below is kept.
                            // This is where breath differs from colour cycle, which clears both.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Partern_Index = "";
                            // The random mode comes from the group's m_settings entry and is
                            // converted to decimal text.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Random = Convert.ToString(m_settings[iKeyCount].iTypeRandom);
                            // The sky flag and all six sand rows are cleared because breath
                            // records none of them.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Sky_ON_OFF = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorB = "";
                            // Speed is stored from iSpeed as text. Direction stays empty because
                            // breath records none.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strSpeed = Convert.ToString(m_settings[iKeyCount].iSpeed); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strDirection = "";
                            // Brightness is stored in the same way as in every branch that handles
                            // a checked cell.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strLightness = Convert.ToString(m_settings[iKeyCount].byteBrightness);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strThickness = "";
                            // The single/double setting is copied as a number, so a
                            // byteSingleDouble of 1 is stored as "1".
                            m_customEffectInfo.customEffectSettings[8 * i + j].strSingleDouble = Convert.ToString(m_settings[iKeyCount].byteSingleDouble);
                        }
                        else if (iEffect_Number[iKeyCount] == 2 && m_bCheckedKey[iKeyCount, i, j] == true)   // color cycle
                        {
                            // strEffect becomes "2" through the effect number.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strEffect = Convert.ToString(iEffect_Number[iKeyCount]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Static = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Breath = "0";
                            // The group goes into the colour-cycle field, and the other nine group
                            // fields are set to "0".
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Colorcycle = Convert.ToString(iEffect_Group[iKeyCount]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Wave = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Ripple = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Reactive = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Starrynight = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Quicksand = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Current = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_RainDrop = "0";
                            // The pattern fields are cleared, as in every branch except wave and
                            // ripple.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern_Model_No = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern_Color_Count = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_ColorB = "";
                            // The colour levels and background are copied from the per-group RGB
                            // rows in the order R, G, B.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1R = Convert.ToString(iCEColorLevel1[iKeyCount, 0]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1G = Convert.ToString(iCEColorLevel1[iKeyCount, 1]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1B = Convert.ToString(iCEColorLevel1[iKeyCount, 2]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2R = Convert.ToString(iCEColorLevel2[iKeyCount, 0]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2G = Convert.ToString(iCEColorLevel2[iKeyCount, 1]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2B = Convert.ToString(iCEColorLevel2[iKeyCount, 2]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strBackGroundColorR = Convert.ToString(iCEBackgroundColor[iKeyCount, 0]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strBackGroundColorG = Convert.ToString(iCEBackgroundColor[iKeyCount, 1]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strBackGroundColorB = Convert.ToString(iCEBackgroundColor[iKeyCount, 2]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Partern_Index = "";
                            // The random flag is cleared, so a colour-cycle cell never carries a
                            // random setting from an earlier save.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Random = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Sky_ON_OFF = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorB = "";
                            // Speed, brightness and single/double are stored, while direction and
                            // thickness stay empty.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strSpeed = Convert.ToString(m_settings[iKeyCount].iSpeed); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strDirection = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strLightness = Convert.ToString(m_settings[iKeyCount].byteBrightness);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strThickness = "";
                            // This single/double value is the last field the colour-cycle branch
                            // writes for the cell.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strSingleDouble = Convert.ToString(m_settings[iKeyCount].byteSingleDouble);
                        }
                        else if (iEffect_Number[iKeyCount] == 4 && m_bCheckedKey[iKeyCount, i, j] == true)   // wave
                        {
                            // strEffect becomes "4".
                            m_customEffectInfo.customEffectSettings[8 * i + j].strEffect = Convert.ToString(iEffect_Number[iKeyCount]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Static = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Breath = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Colorcycle = "0";
                            // The group goes only into the wave field.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Wave = Convert.ToString(iEffect_Group[iKeyCount]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Ripple = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Reactive = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Starrynight = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Quicksand = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Current = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_RainDrop = "0";
                            // The model number comes from iSelectedCombobox, which is not indexed
                            // by key group. Every group saved as wave takes whatever value that
                            // field holds when the method runs.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern_Model_No = Convert.ToString(iSelectedCombobox);
                            // The colour count comes from iPatternCanvasCount_Wave, but all seven
                            // slots are written whatever the count is. With a count of 3, slots 4
                            // to 7 still store their array values.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern_Color_Count = Convert.ToString(iPatternCanvasCount_Wave);
                            // Slot n takes position byteSeparateLocation[n - 1] from this group's
                            // effectModeData and colour row n - 1 of SeparateColor. For example,
                            // slot 3 takes position index 2 and SeparateColor[2, 0..2]. Both
                            // arrays must therefore hold at least seven entries.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_Color_Proporty = Convert.ToString(m_protocolInfo.groupMap.effectModeData[iKeyCount].byteSeparateLocation[0]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorR = Convert.ToString(m_settings[iKeyCount].SeparateColor[0,0]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorG = Convert.ToString(m_settings[iKeyCount].SeparateColor[0,1]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorB = Convert.ToString(m_settings[iKeyCount].SeparateColor[0,2]); 
                            // The second slot follows the same rule, using position index 1 and
                            // colour row 1.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_Color_Proporty = Convert.ToString(m_protocolInfo.groupMap.effectModeData[iKeyCount].byteSeparateLocation[1]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorR = Convert.ToString(m_settings[iKeyCount].SeparateColor[1,0]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorG = Convert.ToString(m_settings[iKeyCount].SeparateColor[1,1]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorB = Convert.ToString(m_settings[iKeyCount].SeparateColor[1,2]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_Color_Proporty = Convert.ToString(m_protocolInfo.groupMap.effectModeData[iKeyCount].byteSeparateLocation[2]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorR = Convert.ToString(m_settings[iKeyCount].SeparateColor[2,0]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorG = Convert.ToString(m_settings[iKeyCount].SeparateColor[2,1]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorB = Convert.ToString(m_settings[iKeyCount].SeparateColor[2,2]);
                            // The fourth slot uses index 3 in both arrays.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_Color_Proporty = Convert.ToString(m_protocolInfo.groupMap.effectModeData[iKeyCount].byteSeparateLocation[3]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorR = Convert.ToString(m_settings[iKeyCount].SeparateColor[3,0]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorG = Convert.ToString(m_settings[iKeyCount].SeparateColor[3,1]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorB = Convert.ToString(m_settings[iKeyCount].SeparateColor[3,2]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_Color_Proporty = Convert.ToString(m_protocolInfo.groupMap.effectModeData[iKeyCount].byteSeparateLocation[4]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorR = Convert.ToString(m_settings[iKeyCount].SeparateColor[4,0]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorG = Convert.ToString(m_settings[iKeyCount].SeparateColor[4,1]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorB = Convert.ToString(m_settings[iKeyCount].SeparateColor[4,2]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_Color_Proporty = Convert.ToString(m_protocolInfo.groupMap.effectModeData[iKeyCount].byteSeparateLocation[5]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_ColorR = Convert.ToString(m_settings[iKeyCount].SeparateColor[5,0]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_ColorG = Convert.ToString(m_settings[iKeyCount].SeparateColor[5,1]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_ColorB = Convert.ToString(m_settings[iKeyCount].SeparateColor[5,2]);
                            // The seventh and last slot uses index 6, which is the highest index
                            // this method reads from byteSeparateLocation and SeparateColor.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_Color_Proporty = Convert.ToString(m_protocolInfo.groupMap.effectModeData[iKeyCount].byteSeparateLocation[6]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_ColorR = Convert.ToString(m_settings[iKeyCount].SeparateColor[6,0]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_ColorG = Convert.ToString(m_settings[iKeyCount].SeparateColor[6,1]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_ColorB = Convert.ToString(m_settings[iKeyCount].SeparateColor[6,2]);
                            // The colour levels and background are cleared for wave, because its
                            // colours come from the pattern slots above.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1R = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1G = ""; 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1B = ""; 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2R = ""; 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2G = ""; 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2B = "";
                            // The background R, G and B are emptied together with the colour
                            // levels, so no fixed colour stays on a wave cell.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strBackGroundColorR = ""; 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strBackGroundColorG = ""; 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strBackGroundColorB = "";
                            // The pattern index comes from iColorPatternIndex, which is also
                            // shared by all groups rather than indexed by iKeyCount.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Partern_Index = Convert.ToString (iColorPatternIndex);
                            // The random flag is kept for wave, together with the pattern data.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Random =  Convert.ToString (m_settings[iKeyCount].iTypeRandom); 
                            // The sky flag and the sand rows are cleared.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Sky_ON_OFF = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorB = "";
                            // Speed is stored as text from the group's iSpeed.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strSpeed =  Convert.ToString (m_settings[iKeyCount].iSpeed); 
                            // Wave is one of two effects that store a direction; quicksand is the
                            // other.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strDirection =  Convert.ToString (m_settings[iKeyCount].byteDirection); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strLightness =  Convert.ToString (m_settings[iKeyCount].byteBrightness);
                            // Thickness takes byteWidth. Only wave and ripple write this field;
                            // every other branch leaves it empty.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strThickness =  Convert.ToString (m_settings[iKeyCount].byteWidth); 
                            // The single/double setting is cleared for wave.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strSingleDouble = "";
                        }
                        else if (iEffect_Number[iKeyCount] == 5 && m_bCheckedKey[iKeyCount, i, j] == true)   // ripple
                        {
                            // strEffect becomes "5".
                            m_customEffectInfo.customEffectSettings[8 * i + j].strEffect = Convert.ToString(iEffect_Number[iKeyCount]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Static = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Breath = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Colorcycle = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Wave = "0";
                            // The group goes only into the ripple field.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Ripple = Convert.ToString(iEffect_Group[iKeyCount]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Reactive = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Starrynight = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Quicksand = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Current = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_RainDrop = "0";
                            // The model number and colour count come from the ripple-specific
                            // fields iSelectedCombobox_Ripple and iPatternCanvasCount_Ripple.
                            // These are shared by all groups, as in the wave branch.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern_Model_No = Convert.ToString(iSelectedCombobox_Ripple);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern_Color_Count = Convert.ToString(iPatternCanvasCount_Ripple);
                            // The positions are read from the same byteSeparateLocation array as
                            // wave, but the colours come from SeparateColor_Ripple. A group's
                            // ripple colours are therefore kept apart from its wave colours, while
                            // both effects share one position list.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_Color_Proporty = Convert.ToString(m_protocolInfo.groupMap.effectModeData[iKeyCount].byteSeparateLocation[0]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorR = Convert.ToString(m_settings[iKeyCount].SeparateColor_Ripple[0,0]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorG = Convert.ToString(m_settings[iKeyCount].SeparateColor_Ripple[0,1]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorB = Convert.ToString(m_settings[iKeyCount].SeparateColor_Ripple[0,2]); 
                            // Slot 2 uses position index 1 and ripple colour row 1. The same step
                            // of one continues through slot 7.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_Color_Proporty = Convert.ToString(m_protocolInfo.groupMap.effectModeData[iKeyCount].byteSeparateLocation[1]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorR = Convert.ToString(m_settings[iKeyCount].SeparateColor_Ripple[1,0]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorG = Convert.ToString(m_settings[iKeyCount].SeparateColor_Ripple[1,1]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorB = Convert.ToString(m_settings[iKeyCount].SeparateColor_Ripple[1,2]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_Color_Proporty = Convert.ToString(m_protocolInfo.groupMap.effectModeData[iKeyCount].byteSeparateLocation[2]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorR = Convert.ToString(m_settings[iKeyCount].SeparateColor_Ripple[2,0]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorG = Convert.ToString(m_settings[iKeyCount].SeparateColor_Ripple[2,1]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorB = Convert.ToString(m_settings[iKeyCount].SeparateColor_Ripple[2,2]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_Color_Proporty = Convert.ToString(m_protocolInfo.groupMap.effectModeData[iKeyCount].byteSeparateLocation[3]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorR = Convert.ToString(m_settings[iKeyCount].SeparateColor_Ripple[3,0]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorG = Convert.ToString(m_settings[iKeyCount].SeparateColor_Ripple[3,1]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorB = Convert.ToString(m_settings[iKeyCount].SeparateColor_Ripple[3,2]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_Color_Proporty = Convert.ToString(m_protocolInfo.groupMap.effectModeData[iKeyCount].byteSeparateLocation[4]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorR = Convert.ToString(m_settings[iKeyCount].SeparateColor_Ripple[4,0]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorG = Convert.ToString(m_settings[iKeyCount].SeparateColor_Ripple[4,1]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorB = Convert.ToString(m_settings[iKeyCount].SeparateColor_Ripple[4,2]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_Color_Proporty = Convert.ToString(m_protocolInfo.groupMap.effectModeData[iKeyCount].byteSeparateLocation[5]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_ColorR = Convert.ToString(m_settings[iKeyCount].SeparateColor_Ripple[5,0]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_ColorG = Convert.ToString(m_settings[iKeyCount].SeparateColor_Ripple[5,1]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_ColorB = Convert.ToString(m_settings[iKeyCount].SeparateColor_Ripple[5,2]);
                            // The seventh slot uses index 6 of both arrays, the highest index read
                            // here.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_Color_Proporty = Convert.ToString(m_protocolInfo.groupMap.effectModeData[iKeyCount].byteSeparateLocation[6]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_ColorR = Convert.ToString(m_settings[iKeyCount].SeparateColor_Ripple[6,0]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_ColorG = Convert.ToString(m_settings[iKeyCount].SeparateColor_Ripple[6,1]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_ColorB = Convert.ToString(m_settings[iKeyCount].SeparateColor_Ripple[6,2]);
                            // The colour levels and background are cleared, as for wave.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1R = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1G = ""; 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1B = ""; 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2R = ""; 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2G = ""; 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2B = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strBackGroundColorR = ""; 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strBackGroundColorG = ""; 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strBackGroundColorB = "";
                            // The pattern index is cleared, but the random flag below is kept.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Partern_Index = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Random = Convert.ToString(m_settings[iKeyCount].iTypeRandom);
                            // The sky flag and the sand rows are cleared.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Sky_ON_OFF = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorB = "";
                            // Speed is stored and direction stays empty.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strSpeed = Convert.ToString(m_settings[iKeyCount].iSpeed); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strDirection = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strLightness = Convert.ToString(m_settings[iKeyCount].byteBrightness);
                            // Thickness is taken from byteWidth, as for wave.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strThickness = Convert.ToString (m_settings[iKeyCount].byteWidth); 
                            // The single/double setting is cleared for ripple.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strSingleDouble = "";
                        }
                        else if (iEffect_Number[iKeyCount] == 3 && m_bCheckedKey[iKeyCount, i, j] == true)   // reactive
                        {
                            // strEffect becomes "3".
                            m_customEffectInfo.customEffectSettings[8 * i + j].strEffect = Convert.ToString(iEffect_Number[iKeyCount]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Static = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Breath = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Colorcycle = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Wave = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Ripple = "0";
                            // The group goes only into the reactive field.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Reactive = Convert.ToString(iEffect_Group[iKeyCount]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Starrynight = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Quicksand = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Current = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_RainDrop = "0";
                            // The pattern fields are cleared.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern_Model_No = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern_Color_Count = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_ColorB = "";
                            // The colour levels and background are copied from the per-group RGB
                            // rows.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1R = Convert.ToString(iCEColorLevel1[iKeyCount, 0]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1G = Convert.ToString(iCEColorLevel1[iKeyCount, 1]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1B = Convert.ToString(iCEColorLevel1[iKeyCount, 2]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2R = Convert.ToString(iCEColorLevel2[iKeyCount, 0]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2G = Convert.ToString(iCEColorLevel2[iKeyCount, 1]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2B = Convert.ToString(iCEColorLevel2[iKeyCount, 2]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strBackGroundColorR = Convert.ToString(iCEBackgroundColor[iKeyCount, 0]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strBackGroundColorG = Convert.ToString(iCEBackgroundColor[iKeyCount, 1]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strBackGroundColorB = Convert.ToString(iCEBackgroundColor[iKeyCount, 2]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Partern_Index = "";
                            // The random flag is stored for reactive cells.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Random = Convert.ToString(m_settings[iKeyCount].iTypeRandom);
                            // The sky flag and the sand rows are cleared.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Sky_ON_OFF = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorB = "";
                            // Speed, brightness and single/double are stored. Direction and
                            // thickness stay empty.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strSpeed = Convert.ToString(m_settings[iKeyCount].iSpeed);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strDirection = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strLightness = Convert.ToString(m_settings[iKeyCount].byteBrightness);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strThickness = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strSingleDouble = Convert.ToString(m_settings[iKeyCount].byteSingleDouble); 
                        }
                        else if (iEffect_Number[iKeyCount] == 6 && m_bCheckedKey[iKeyCount, i, j] == true)   // starry night
                        {
                            // strEffect becomes "6".
                            m_customEffectInfo.customEffectSettings[8 * i + j].strEffect = Convert.ToString(iEffect_Number[iKeyCount]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Static = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Breath = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Colorcycle = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Wave = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Ripple = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Reactive = "0";
                            // The group goes only into the starry-night field.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Starrynight = Convert.ToString(iEffect_Group[iKeyCount]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Quicksand = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Current = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_RainDrop = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern_Model_No = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern_Color_Count = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_ColorB = "";
                            // The colour levels and background are copied from the per-group RGB
                            // rows.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1R = Convert.ToString(iCEColorLevel1[iKeyCount, 0]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1G = Convert.ToString(iCEColorLevel1[iKeyCount, 1]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1B = Convert.ToString(iCEColorLevel1[iKeyCount, 2]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2R = Convert.ToString(iCEColorLevel2[iKeyCount, 0]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2G = Convert.ToString(iCEColorLevel2[iKeyCount, 1]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2B = Convert.ToString(iCEColorLevel2[iKeyCount, 2]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strBackGroundColorR = Convert.ToString(iCEBackgroundColor[iKeyCount, 0]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strBackGroundColorG = Convert.ToString(iCEBackgroundColor[iKeyCount, 1]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strBackGroundColorB = Convert.ToString(iCEBackgroundColor[iKeyCount, 2]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Partern_Index = "";
                            // The random flag is stored as decimal text.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Random = Convert.ToString(m_settings[iKeyCount].iTypeRandom);
                            // The sky flag comes from iType3_SkyOnOrSkyOff. Only starry night,
                            // current and raindrop store it; every other branch clears it.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Sky_ON_OFF = Convert.ToString(m_settings[iKeyCount].iType3_SkyOnOrSkyOff);
                            // The sand rows are cleared for starry night.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorB = "";
                            // Speed, brightness and single/double are stored, while direction and
                            // thickness stay empty.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strSpeed = Convert.ToString(m_settings[iKeyCount].iSpeed);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strDirection = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strLightness = Convert.ToString(m_settings[iKeyCount].byteBrightness);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strThickness = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strSingleDouble = Convert.ToString(m_settings[iKeyCount].byteSingleDouble);
                        }
                        else if (iEffect_Number[iKeyCount] == 7 && m_bCheckedKey[iKeyCount, i, j] == true)   // Quicksand
                        {
                            // strEffect becomes "7".
                            m_customEffectInfo.customEffectSettings[8 * i + j].strEffect = Convert.ToString(iEffect_Number[iKeyCount]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Static = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Breath = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Colorcycle = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Wave = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Ripple = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Reactive = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Starrynight = "0";
                            // The group goes only into the quicksand field.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Quicksand = Convert.ToString(iEffect_Group[iKeyCount]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Current = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_RainDrop = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern_Model_No = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern_Color_Count = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_ColorB = "";
                            // The colour levels and background are copied as in the other branches
                            // that use colour levels.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1R = Convert.ToString(iCEColorLevel1[iKeyCount, 0]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1G = Convert.ToString(iCEColorLevel1[iKeyCount, 1]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1B = Convert.ToString(iCEColorLevel1[iKeyCount, 2]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2R = Convert.ToString(iCEColorLevel2[iKeyCount, 0]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2G = Convert.ToString(iCEColorLevel2[iKeyCount, 1]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2B = Convert.ToString(iCEColorLevel2[iKeyCount, 2]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strBackGroundColorR = Convert.ToString(iCEBackgroundColor[iKeyCount, 0]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strBackGroundColorG = Convert.ToString(iCEBackgroundColor[iKeyCount, 1]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strBackGroundColorB = Convert.ToString(iCEBackgroundColor[iKeyCount, 2]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Partern_Index = "";
                            // The random flag is stored, and the sky flag below is cleared.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Random = Convert.ToString(m_settings[iKeyCount].iTypeRandom);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Sky_ON_OFF = "";
                            // Sand row n is copied from iQuicksandColorNN, where index 0 is red, 1
                            // is green and 2 is blue. For example, row 4 takes
                            // iQuicksandColor04[0..2]. Each of the six arrays must hold at least
                            // three values.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorR = Convert.ToString(m_settings[iKeyCount].iQuicksandColor01[0]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorG = Convert.ToString(m_settings[iKeyCount].iQuicksandColor01[1]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorB = Convert.ToString(m_settings[iKeyCount].iQuicksandColor01[2]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorR = Convert.ToString(m_settings[iKeyCount].iQuicksandColor02[0]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorG = Convert.ToString(m_settings[iKeyCount].iQuicksandColor02[1]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorB = Convert.ToString(m_settings[iKeyCount].iQuicksandColor02[2]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorR = Convert.ToString(m_settings[iKeyCount].iQuicksandColor03[0]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorG = Convert.ToString(m_settings[iKeyCount].iQuicksandColor03[1]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorB = Convert.ToString(m_settings[iKeyCount].iQuicksandColor03[2]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorR = Convert.ToString(m_settings[iKeyCount].iQuicksandColor04[0]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorG = Convert.ToString(m_settings[iKeyCount].iQuicksandColor04[1]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorB = Convert.ToString(m_settings[iKeyCount].iQuicksandColor04[2]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorR = Convert.ToString(m_settings[iKeyCount].iQuicksandColor05[0]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorG = Convert.ToString(m_settings[iKeyCount].iQuicksandColor05[1]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorB = Convert.ToString(m_settings[iKeyCount].iQuicksandColor05[2]);
                            // Row 6 is the last of the six rows, from iQuicksandColor06.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorR = Convert.ToString(m_settings[iKeyCount].iQuicksandColor06[0]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorG = Convert.ToString(m_settings[iKeyCount].iQuicksandColor06[1]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorB = Convert.ToString(m_settings[iKeyCount].iQuicksandColor06[2]);
                            // Speed and direction are both stored for quicksand.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strSpeed = Convert.ToString(m_settings[iKeyCount].iSpeed); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strDirection = Convert.ToString(m_settings[iKeyCount].byteDirection);
                            // Brightness is stored, and thickness and single/double are then
                            // cleared.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strLightness = Convert.ToString(m_settings[iKeyCount].byteBrightness);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strThickness = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strSingleDouble = "";
                        }
                        else if (iEffect_Number[iKeyCount] == 8 && m_bCheckedKey[iKeyCount, i, j] == true)   // current
                        {
                            // strEffect becomes "8".
                            m_customEffectInfo.customEffectSettings[8 * i + j].strEffect = Convert.ToString(iEffect_Number[iKeyCount]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Static = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Breath = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Colorcycle = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Wave = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Ripple = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Reactive = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Starrynight = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Quicksand = "0";
                            // The group goes only into the current field.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Current = Convert.ToString(iEffect_Group[iKeyCount]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_RainDrop = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern_Model_No = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern_Color_Count = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_ColorB = "";
                            // The colour levels and background are copied from the per-group RGB
                            // rows.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1R = Convert.ToString(iCEColorLevel1[iKeyCount, 0]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1G = Convert.ToString(iCEColorLevel1[iKeyCount, 1]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1B = Convert.ToString(iCEColorLevel1[iKeyCount, 2]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2R = Convert.ToString(iCEColorLevel2[iKeyCount, 0]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2G = Convert.ToString(iCEColorLevel2[iKeyCount, 1]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2B = Convert.ToString(iCEColorLevel2[iKeyCount, 2]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strBackGroundColorR = Convert.ToString(iCEBackgroundColor[iKeyCount, 0]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strBackGroundColorG = Convert.ToString(iCEBackgroundColor[iKeyCount, 1]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strBackGroundColorB = Convert.ToString(iCEBackgroundColor[iKeyCount, 2]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Partern_Index = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Random = Convert.ToString(m_settings[iKeyCount].iTypeRandom);
                            // The sky flag is stored for current, as for starry night.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Sky_ON_OFF = Convert.ToString(m_settings[iKeyCount].iType3_SkyOnOrSkyOff);
                            // The sand rows are cleared.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorB = "";
                            // Speed, brightness and single/double are stored.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strSpeed = Convert.ToString(m_settings[iKeyCount].iSpeed);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strDirection = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strLightness = Convert.ToString(m_settings[iKeyCount].byteBrightness);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strThickness = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strSingleDouble = Convert.ToString(m_settings[iKeyCount].byteSingleDouble);
                        }
                        else if (iEffect_Number[iKeyCount] == 9 && m_bCheckedKey[iKeyCount, i, j] == true)   // Raindrop
                        {
                            // strEffect becomes "9", the highest effect code handled here.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strEffect = Convert.ToString(iEffect_Number[iKeyCount]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Static = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Breath = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Colorcycle = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Wave = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Ripple = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Reactive = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Starrynight = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Quicksand = "0";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Current = "0";
                            // The group goes only into the raindrop field.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_RainDrop = Convert.ToString(iEffect_Group[iKeyCount]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern_Model_No = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern_Color_Count = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_Color_Proporty = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_ColorB = "";
                            // The colour levels and background are copied from the per-group RGB
                            // rows.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1R = Convert.ToString(iCEColorLevel1[iKeyCount, 0]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1G = Convert.ToString(iCEColorLevel1[iKeyCount, 1]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1B = Convert.ToString(iCEColorLevel1[iKeyCount, 2]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2R = Convert.ToString(iCEColorLevel2[iKeyCount, 0]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2G = Convert.ToString(iCEColorLevel2[iKeyCount, 1]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2B = Convert.ToString(iCEColorLevel2[iKeyCount, 2]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strBackGroundColorR = Convert.ToString(iCEBackgroundColor[iKeyCount, 0]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strBackGroundColorG = Convert.ToString(iCEBackgroundColor[iKeyCount, 1]); 
                            m_customEffectInfo.customEffectSettings[8 * i + j].strBackGroundColorB = Convert.ToString(iCEBackgroundColor[iKeyCount, 2]);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Partern_Index = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Random = Convert.ToString(m_settings[iKeyCount].iTypeRandom);
                            // The sky flag is stored for raindrop.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Sky_ON_OFF = Convert.ToString(m_settings[iKeyCount].iType3_SkyOnOrSkyOff);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorB = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorR = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorG = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorB = "";
                            // Speed, brightness and single/double are stored. This is the last
                            // checked-cell branch.
                            m_customEffectInfo.customEffectSettings[8 * i + j].strSpeed = Convert.ToString(m_settings[iKeyCount].iSpeed);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strDirection = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strLightness = Convert.ToString(m_settings[iKeyCount].byteBrightness);
                            m_customEffectInfo.customEffectSettings[8 * i + j].strThickness = "";
                            m_customEffectInfo.customEffectSettings[8 * i + j].strSingleDouble = Convert.ToString(m_settings[iKeyCount].byteSingleDouble);
                        }
                    }
                    else if (m_protocolInfo.groupMap.byteSelectEffect[i, j] == 0xFE)    //  other effect
                    {
                        // strIscheck is set to "0", the opposite of the qualifying-cell path.
                        m_customEffectInfo.customEffectSettings[8 * i + j].strIscheck = "0";
                        // The effect is stored as the literal number 999, which is written as the
                        // text "999". No effect branch above uses this value.
                        m_customEffectInfo.customEffectSettings[8 * i + j].strEffect = Convert.ToString(999);
                        // All ten group fields are set to "0", so the cell belongs to no group of
                        // any effect.
                        m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Static = "0";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Breath = "0";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Colorcycle = "0";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Wave = "0";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Ripple = "0";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Reactive = "0";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Starrynight = "0";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Quicksand = "0";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Current = "0";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_RainDrop = "0";
                        // The pattern model, count and all seven slots are emptied.
                        m_customEffectInfo.customEffectSettings[8 * i + j].strPattern_Model_No = "";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strPattern_Color_Count = "";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_Color_Proporty = "";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorR = "";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorG = "";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorB = "";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_Color_Proporty = "";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorR = "";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorG = "";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorB = "";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_Color_Proporty = "";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorR = "";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorG = "";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorB = "";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_Color_Proporty = "";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorR = "";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorG = "";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorB = "";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_Color_Proporty = "";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorR = "";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorG = "";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorB = "";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_Color_Proporty = "";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_ColorR = "";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_ColorG = "";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strPattern06_ColorB = "";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_Color_Proporty = "";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_ColorR = "";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_ColorG = "";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strPattern07_ColorB = "";
                        // Both colour levels get the fixed colour 255, 0, 0 (full red, no green or
                        // blue), whatever this group's colours are.
                        m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1R =  "255"; 
                        m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1G = "0"; 
                        m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1B = "0"; 
                        m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2R = "255"; 
                        m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2G = "0"; 
                        m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2B = "0";
                        // The background is set to the same fixed 255, 0, 0.
                        m_customEffectInfo.customEffectSettings[8 * i + j].strBackGroundColorR = "255"; 
                        m_customEffectInfo.customEffectSettings[8 * i + j].strBackGroundColorG = "0"; 
                        m_customEffectInfo.customEffectSettings[8 * i + j].strBackGroundColorB = "0";
                        // The pattern index, random flag and sky flag are emptied.
                        m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Partern_Index = "";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Random = "";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Sky_ON_OFF = "";
                        // All six sand rows also get 255, 0, 0, unlike the effect branches, which
                        // leave the rows empty for every effect except quicksand.
                        m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorR = "255";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorG = "0";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow1_ColorB = "0";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorR = "255";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorG = "0";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow2_ColorB = "0";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorR = "255";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorG = "0";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow3_ColorB = "0";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorR = "255";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorG = "0";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow4_ColorB = "0";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorR = "255";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorG = "0";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow5_ColorB = "0";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorR = "255";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorG = "0";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strColor_sandrow6_ColorB = "0";
                        // Concatenating an empty string with 1 gives the text "1". In the same
                        // way, direction becomes "1", brightness "2" and single/double "0".
                        m_customEffectInfo.customEffectSettings[8 * i + j].strSpeed = ""+1;
                        m_customEffectInfo.customEffectSettings[8 * i + j].strDirection = ""+1;
                        m_customEffectInfo.customEffectSettings[8 * i + j].strLightness = ""+2;
                        // Thickness is the only field this branch leaves empty.
                        m_customEffectInfo.customEffectSettings[8 * i + j].strThickness = "";
                        m_customEffectInfo.customEffectSettings[8 * i + j].strSingleDouble = ""+0;
                    }
                } //  for j

            }   //  for i
            //   m_customEffectInfo set field

            XmlHelper.getInstance().WriteCustomEffectProfile(MainPage.getInstance().iProfileIndex, m_customEffectInfo);
        }

    }
}
