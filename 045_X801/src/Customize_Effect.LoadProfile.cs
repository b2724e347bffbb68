/*
 * Loads the current profile into the custom-effect editor. It reads a per-key settings list
 * through XmlHelper, and a group list and gaming-preset values through IniHelper, then applies
 * them to this control's fields and widgets. It first re-selects each stored group entry in
 * lvAddEffect. It then walks the key grid row by row, eight cells per row, and for each cell picks
 * a branch by the effect code to copy speed, brightness, group and colour values into shared
 * fields, per-group m_settings entries and the iCEColorLevel and iCEBackgroundColor tables.
 * Checked cells select their group in lvEffect and tick their ckKey box, and the presets then do
 * the same for the preset boxes. Shared fields and tables are overwritten cell by cell, so later
 * cells win.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Controls.Primitives;
using Microsoft.Win32;
using System.Runtime.CompilerServices;


namespace X801
{
    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Touches WPF controls, so it must run on the thread that owns them. m_settings, the
        /// iCEColorLevel and iCEBackgroundColor tables, ckKey and COL must already be set up. Every
        /// stored value passes through Convert: a null string becomes 0, but non-numeric text
        /// throws FormatException, and Convert.ToByte throws OverflowException outside 0 to 255.
        /// Any such exception stops the method partway, with some fields already changed and
        /// m_bLoadProfile_or_Not not yet set.
        /// </summary>
        public void LoadProfile()
        {

            #region load custom effect profile

            // The profile number comes from MainPage's shared instance, so iProfileIndex must be
            // set before this call. The object returned replaces m_customEffectInfo, and every
            // later read in this method indexes into its customEffectSettings list.
            m_customEffectInfo = XmlHelper.getInstance().ReadCustomEffectProfile(MainPage.getInstance().iProfileIndex);

            //load static 
            int group_i = 0;
            // i and j are reused for every cell. i holds the cell's effect code and picks the
            // branch below. j holds the checked flag, where 1 ticks the key and selects its group.
            int i = 0;
            int j = 0;
            // These are group indices, one per effect kind, all starting at 0. Each branch
            // overwrites its own index from the cell's strGroup_ field and uses the stored value
            // unchanged as both the m_settings index and the lvEffect index. Static grouping
            // instead uses group_i, derived as the stored value minus one.
            int group_b = 0;
            int group_c = 0;
            int group_w = 0;
            // As the branches below assign them: group_b is breathing, group_c colour cycle,
            // group_w wave, group_r ripple, group_q reactive, group_h starry night, group_s
            // quicksand, group_k current and group_d raindrop.
            int group_r = 0;
            int group_q = 0;
            int group_h = 0;
            int group_s = 0;
            int group_k = 0;
            int group_d = 0;
            // Holds each raw List View entry while the loop below replays them.
            string strTemp = null;
            // This count of stored group entries does two jobs. It sets how many List View entries
            // are replayed, and it gates every colour copy in the grid walk. If it converts to 0,
            // speeds, groups and checks still load, but every per-group colour and background
            // table keeps its earlier contents.
            int static_Count = Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Group Listview Count"));
            // Seed for static grouping: the static group number of the first settings entry,
            // whatever that cell's effect is. The static branch compares each static cell with
            // this running value to decide when group_i has to be recomputed.
            int static_temp = Convert.ToInt32(m_customEffectInfo.customEffectSettings[0].strGroup_Static);

            //是CE。讀取燈光

            for (int l = 0; l < static_Count; l++)
            {
                // Keys are one-based. For l = 0 the entry read is Index1, and for l = 2 it is
                // Index3.
                strTemp = IniHelper.getInstance().getCEProfile("List View", "Index" + (l + 1).ToString());
                // Maps each stored code to a list position. Codes 0, 1, 2 and 6 to 9 use their own
                // value as the index, while 3, 4 and 5 move to 5, 3 and 4. For example, a stored
                // "4" selects item 3 and a stored "3" selects item 5. Any other string leaves the
                // selection unchanged. Setting the same index twice in a row does not change the
                // WPF selection again.
                if (strTemp == "0") { this.lvAddEffect.SelectedIndex = 0; }
                else if (strTemp == "1") { this.lvAddEffect.SelectedIndex = 1; }
                else if (strTemp == "2") { this.lvAddEffect.SelectedIndex = 2; }
                else if (strTemp == "4") { this.lvAddEffect.SelectedIndex = 3; }
                else if (strTemp == "5") { this.lvAddEffect.SelectedIndex = 4; }
                else if (strTemp == "3") { this.lvAddEffect.SelectedIndex = 5; }
                else if (strTemp == "6") { this.lvAddEffect.SelectedIndex = 6; }
                else if (strTemp == "7") { this.lvAddEffect.SelectedIndex = 7; }
                else if (strTemp == "8") { this.lvAddEffect.SelectedIndex = 8; }
                else if (strTemp == "9") { this.lvAddEffect.SelectedIndex = 9; }
            }

                // Starts the grid walk with nothing selected in lvEffect. Checked cells and the
                // gaming presets below then assign the selection, and each assignment replaces the
                // one before it.
                this.lvEffect.SelectedIndex = -1;
                // Rows run from 0 to COL - 1 with eight cells each, so the settings list is read
                // as one flat array, row after row. For example, row 2, column 5 is entry 8 * 2 +
                // 5 = 21. The list must hold at least 8 * COL entries, or the indexing throws.
                for (int row = 0; row < COL; row++)
                {
                    // The column count is fixed at eight, matching the stride of 8 used in every
                    // settings index below. Changing one without the other would read cells from
                    // the wrong positions.
                    for (int column = 0; column < 8; column++)
                    {
                        // Codes 0 to 9 each have exactly one branch below, and 999 only clears
                        // m_bLoadStatic. A cell with any other code reads nothing further and
                        // ticks no box.
                        i = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strEffect);
                        // Read for every cell but used only inside a branch. A value of 1 selects
                        // the cell's group and ticks ckKey for this row and column. Any other
                        // value leaves the box as it was.
                        j = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strIscheck);

                        //load static
                        if (i == 0)
                        {
                            // load_i and load_j are fields, not locals. Every branch sets them to
                            // the current cell, so after the walk they hold the position of the
                            // last cell that matched a branch. The brightness read here indexes
                            // through them, which gives the same entry as row and column.
                            load_i = row;
                            load_j = column;
                            m_bLoadStatic = true;
                            // The brightness field is shared by every effect branch, so after the
                            // walk it holds the last handled cell's value. Convert.ToByte throws
                            // OverflowException for text outside 0 to 255.
                            iBrightness = Convert.ToByte(m_customEffectInfo.customEffectSettings[(8 * load_i) + load_j].strLightness);


                            //group get
                            if (static_temp != Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strGroup_Static) ||
                                (row == 0 && column == 0 && static_temp != 0))
                            {
                                // group_i is recomputed only when the cell's static group differs
                                // from static_temp, or at the very first cell when that group is
                                // non-zero. Stored static groups are 1-based. For example,
                                // strGroup_Static "3" gives static_temp = 3 and group_i = 2. Later
                                // static cells with the same group keep the previous group_i
                                // without re-reading it.
                                static_temp = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strGroup_Static);
                                group_i = static_temp - 1;
                            }
                            //group get

                            //colorlevel

                            ucColorR_Static.bDoNotTriggerTextChange = true;
                            // The R, G and B controls of the static panel have this flag raised
                            // only for the span of the colour copy below. It is raised and lowered
                            // even when static_Count is 0 and nothing is copied.
                            ucColorG_Static.bDoNotTriggerTextChange = true;
                            ucColorB_Static.bDoNotTriggerTextChange = true;

                            if (static_Count != 0)
                            {
                                // The channels go into m_settings[group_i].iColor in R, G, B
                                // order, as stored, with no clamping. Several static cells in the
                                // same group write the same slot, so the last one in the walk
                                // wins.
                                this.m_settings[group_i].iColor[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel1R);
                                this.m_settings[group_i].iColor[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel1G);
                                this.m_settings[group_i].iColor[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel1B);
                            }
                            //colorlevel
                            ucColorR_Static.bDoNotTriggerTextChange = false;
                            // Lowered straight after the copy. Only an exception from one of the
                            // conversions above would leave these flags raised.
                            ucColorG_Static.bDoNotTriggerTextChange = false;
                            ucColorB_Static.bDoNotTriggerTextChange = false;


                            //checkbox check
                            if (j == 1)
                            {
                                // static_temp already equals this cell's group after the check
                                // above, so the first clause cannot hold here. Only the first cell
                                // with a non-zero group takes this branch, and it recomputes the
                                // same group_i. Either way the list selects group_i and
                                // m_bLoadStatic is cleared.
                                if (static_temp != Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strGroup_Static) ||
                                (row == 0 && column == 0 && static_temp != 0))
                                {
                                    static_temp = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strGroup_Static);
                                    group_i = static_temp - 1;
                                    // Static selection uses the 0-based group_i. For example,
                                    // static group 1 selects list item 0.
                                    this.lvEffect.SelectedIndex = group_i;
                                    m_bLoadStatic = false;
                                }
                                else
                                {
                                    // Same selection as the branch above, using the group_i
                                    // already in place for this run of static cells.
                                    this.lvEffect.SelectedIndex = group_i;
                                    m_bLoadStatic = false;

                                }
                                // The group is selected and the load flag cleared before the box
                                // is ticked, so anything reacting to the tick sees both already in
                                // place.
                                ckKey[row, column].IsChecked = true;
                            }
                            //checkbox check
                        }
                        else if (i == 999)
                        {
                            // Code 999 only clears the static load flag. It reads no values,
                            // selects nothing and ticks no box.
                            m_bLoadStatic = false;
                        }

                        //load breathing
                        if (i == 1)
                        {
                            load_i = row;
                            load_j = column;

                            // Speed, random flag and single or double mode are kept in single
                            // fields shared across cells. iRandom is also written by the ripple,
                            // reactive, starry night, quicksand, current and raindrop branches.
                            // iSingleDouble is also written by reactive, starry night, current and
                            // raindrop. After the walk each holds the last writer's value.
                            iSpeed_Breath = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strSpeed);
                            iRandom = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColor_Random);
                            iSingleDouble = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strSingleDouble);
                            iBrightness = Convert.ToByte(m_customEffectInfo.customEffectSettings[(8 * load_i) + load_j].strLightness);
                            // Set for every breathing cell and cleared only when that cell is
                            // checked. After the walk it is true if the last breathing cell was
                            // unchecked and false if it was checked.
                            m_bLoadBreathing = true;

                            //group get
                            if (m_bLoadBreathing)
                            {
                                // The flag was set just above, so this block always runs.
                                // Breathing groups are used as stored, 0-based: strGroup_Breath
                                // "2" addresses m_settings[2] and, if checked, selects list item
                                // 2.
                                group_b = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strGroup_Breath);
                            }
                            //group get

                            //colorlevel

                            ucColorR_Breathing.bDoNotTriggerTextChange = true;
                            ucColorG_Breathing.bDoNotTriggerTextChange = true;
                            ucColorB_Breathing.bDoNotTriggerTextChange = true;

                            if (static_Count != 0)
                            {
                                // Mode "0" fills only the single-colour array, and mode "1" fills
                                // both double-colour arrays. Any other string copies no colours,
                                // so the group keeps its earlier breathing colours.
                                if (m_customEffectInfo.customEffectSettings[(8 * row) + column].strSingleDouble == "0")//0=single
                                {
                                    // The inner assignment stores the channel in m_settings and
                                    // yields the same int, which is also written to
                                    // iCEColorLevel1. That table is indexed by group only, not by
                                    // effect, so a later reactive, starry night, current or
                                    // raindrop cell in the same group overwrites it.
                                    iCEColorLevel1[group_b, 0] = Convert.ToInt32(m_settings[group_b].BreathingColor_Single[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel1R));
                                    iCEColorLevel1[group_b, 1] = Convert.ToInt32(m_settings[group_b].BreathingColor_Single[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel1G));
                                    iCEColorLevel1[group_b, 2] = Convert.ToInt32(m_settings[group_b].BreathingColor_Single[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel1B));
                                }
                                else if (m_customEffectInfo.customEffectSettings[(8 * row) + column].strSingleDouble == "1")//1=double
                                {
                                    iCEColorLevel1[group_b, 0] = Convert.ToInt32(m_settings[group_b].BreathingColor_Double01[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel1R));
                                    iCEColorLevel1[group_b, 1] = Convert.ToInt32(m_settings[group_b].BreathingColor_Double01[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel1G));
                                    iCEColorLevel1[group_b, 2] = Convert.ToInt32(m_settings[group_b].BreathingColor_Double01[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel1B));

                                    // The second colour of double mode goes into
                                    // BreathingColor_Double02 and iCEColorLevel2 in the same way,
                                    // from the ColorLevel2 fields.
                                    iCEColorLevel2[group_b, 0] = Convert.ToInt32(m_settings[group_b].BreathingColor_Double02[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel2R));
                                    iCEColorLevel2[group_b, 1] = Convert.ToInt32(m_settings[group_b].BreathingColor_Double02[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel2G));
                                    iCEColorLevel2[group_b, 2] = Convert.ToInt32(m_settings[group_b].BreathingColor_Double02[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel2B));
                                }
                                // Random mode runs after the copy above, whatever the mode. It
                                // zeroes both double-colour arrays and the group's rows of
                                // iCEColorLevel1 and iCEColorLevel2, but leaves
                                // BreathingColor_Single holding what was just read. For example,
                                // single mode with random "1" keeps the stored colour in
                                // BreathingColor_Single while iCEColorLevel1 ends at 0, 0, 0.
                                if (m_customEffectInfo.customEffectSettings[(8 * row) + column].strColor_Random == "1")//1=random
                                {
                                    iCEColorLevel1[group_b, 0] = Convert.ToInt32(m_settings[group_b].BreathingColor_Double01[0] = 0);
                                    iCEColorLevel1[group_b, 1] = Convert.ToInt32(m_settings[group_b].BreathingColor_Double01[1] = 0);
                                    iCEColorLevel1[group_b, 2] = Convert.ToInt32(m_settings[group_b].BreathingColor_Double01[2] = 0);

                                    iCEColorLevel2[group_b, 0] = Convert.ToInt32(m_settings[group_b].BreathingColor_Double02[0] = 0);
                                    iCEColorLevel2[group_b, 1] = Convert.ToInt32(m_settings[group_b].BreathingColor_Double02[1] = 0);
                                    iCEColorLevel2[group_b, 2] = Convert.ToInt32(m_settings[group_b].BreathingColor_Double02[2] = 0);
                                }
                            }
                            //colorlevel


                            ucColorR_Breathing.bDoNotTriggerTextChange = false;
                            ucColorG_Breathing.bDoNotTriggerTextChange = false;
                            ucColorB_Breathing.bDoNotTriggerTextChange = false;

                            //checkbox check
                            if (j == 1)
                            {
                                // A checked breathing cell selects its group by the stored value
                                // and clears the flag before the key is ticked.
                                this.lvEffect.SelectedIndex = group_b;
                                m_bLoadBreathing = false;
                                ckKey[row, column].IsChecked = true;
                            }
                            //checkbox check
                        }

                        //load colorcycle
                        if (i == 2)
                        {
                            load_i = row;
                            load_j = column;

                            // Colour cycle reads only speed, brightness and group. It copies no
                            // colours and raises no control flags, so m_settings for its group
                            // keeps whatever other cells put there.
                            iSpeed_ColorCycle = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strSpeed);
                            iBrightness = Convert.ToByte(m_customEffectInfo.customEffectSettings[(8 * load_i) + load_j].strLightness);
                            m_bLoadColorCycle = true;

                            //group get
                            if (m_bLoadColorCycle)
                            {
                                // The flag was set just above, so this block always runs. The
                                // group is used as stored, 0-based.
                                group_c = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strGroup_Colorcycle);
                            }
                            //group get

                            //checkbox check
                            if (j == 1)
                            {
                                // A checked colour-cycle cell selects group_c and clears its flag
                                // before ticking the key.
                                this.lvEffect.SelectedIndex = group_c;
                                m_bLoadColorCycle = false;
                                ckKey[row, column].IsChecked = true;
                            }
                            //checkbox check
                        }

                        //load wave
                        if (i == 4)
                        {
                            load_i = row;
                            load_j = column;

                            // Wave and ripple both write iColorPatternIndex and
                            // iColorPatternRbtnCount, and wave and quicksand both write
                            // iDirection. After the walk these fields hold the last such cell's
                            // values.
                            iColorPatternIndex = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern_Model_No);
                            iColorPatternRbtnCount = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern_Color_Count);
                            iDirection = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strDirection);
                            iSpeed_Wave = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strSpeed);
                            // Brightness here goes through Convert.ToInt32 rather than ToByte, so
                            // only non-numeric text throws. iWidth is read from the cell's
                            // strThickness field.
                            iBrightness = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * load_i) + load_j].strLightness);
                            iWidth = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * load_i) + load_j].strThickness);

                            m_bLoadWave = true;

                            //group get
                            if (m_bLoadWave)
                            {
                                // Used as stored, 0-based. The seven separator positions that
                                // follow map pattern slots 01 to 07 onto SeparateLocation indices
                                // 0 to 6. Unlike the pattern colours, they are copied even when
                                // static_Count is 0.
                                group_w = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strGroup_Wave);
                            }
                            //group get

                            //seperator location
                            m_settings[group_w].SeparateLocation[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern01_Color_Proporty);
                            m_settings[group_w].SeparateLocation[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern02_Color_Proporty);
                            m_settings[group_w].SeparateLocation[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern03_Color_Proporty);
                            m_settings[group_w].SeparateLocation[3] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern04_Color_Proporty);
                            m_settings[group_w].SeparateLocation[4] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern05_Color_Proporty);
                            m_settings[group_w].SeparateLocation[5] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern06_Color_Proporty);
                            m_settings[group_w].SeparateLocation[6] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern07_Color_Proporty);

                            //seperator location

                            //color second
                            ucColorR_Wave.bDoNotTriggerTextChange = true;
                            ucColorG_Wave.bDoNotTriggerTextChange = true;
                            ucColorB_Wave.bDoNotTriggerTextChange = true;

                            if (static_Count != 0)
                            {
                                // Pattern slot n (01 to 07) goes to SeparateColor row n - 1, with
                                // columns 0, 1 and 2 for R, G and B. For example,
                                // strPattern03_ColorG lands in SeparateColor[2, 1]. All seven
                                // slots are copied, whatever iColorPatternRbtnCount holds.
                                m_settings[group_w].SeparateColor[0, 0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern01_ColorR);
                                m_settings[group_w].SeparateColor[0, 1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern01_ColorG);
                                m_settings[group_w].SeparateColor[0, 2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern01_ColorB);

                                m_settings[group_w].SeparateColor[1, 0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern02_ColorR);
                                m_settings[group_w].SeparateColor[1, 1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern02_ColorG);
                                m_settings[group_w].SeparateColor[1, 2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern02_ColorB);

                                m_settings[group_w].SeparateColor[2, 0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern03_ColorR);
                                m_settings[group_w].SeparateColor[2, 1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern03_ColorG);
                                m_settings[group_w].SeparateColor[2, 2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern03_ColorB);

                                m_settings[group_w].SeparateColor[3, 0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern04_ColorR);
                                m_settings[group_w].SeparateColor[3, 1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern04_ColorG);
                                m_settings[group_w].SeparateColor[3, 2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern04_ColorB);

                                m_settings[group_w].SeparateColor[4, 0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern05_ColorR);
                                m_settings[group_w].SeparateColor[4, 1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern05_ColorG);
                                m_settings[group_w].SeparateColor[4, 2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern05_ColorB);

                                m_settings[group_w].SeparateColor[5, 0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern06_ColorR);
                                m_settings[group_w].SeparateColor[5, 1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern06_ColorG);
                                m_settings[group_w].SeparateColor[5, 2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern06_ColorB);

                                m_settings[group_w].SeparateColor[6, 0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern07_ColorR);
                                m_settings[group_w].SeparateColor[6, 1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern07_ColorG);
                                m_settings[group_w].SeparateColor[6, 2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern07_ColorB);
                            }
                            //color second

                            ucColorR_Wave.bDoNotTriggerTextChange = false;
                            // After the flags are lowered, the wave pattern combo box is set to no
                            // selection. This happens for every wave cell, checked or not.
                            ucColorG_Wave.bDoNotTriggerTextChange = false;
                            ucColorB_Wave.bDoNotTriggerTextChange = false;

                            //combobox reset
                            cbColorPattern_Wave.SelectedIndex = -1;
                            //combobox reset


                            //checkbox check
                            if (j == 1)
                            {
                                // A checked wave cell selects group_w and clears its flag before
                                // ticking the key.
                                this.lvEffect.SelectedIndex = group_w;
                                m_bLoadWave = false;
                                ckKey[row, column].IsChecked = true;
                            }
                            //checkbox check
                        }
                        //load ripple
                        if (i == 5)
                        {
                            load_i = row;
                            load_j = column;

                            // Ripple reads the same pattern fields as wave into the same shared
                            // fields. It also writes the same SeparateLocation and SeparateColor
                            // arrays of m_settings, so a wave cell and a ripple cell in one group
                            // overwrite each other, and the later cell in the walk wins.
                            iColorPatternIndex = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern_Model_No);
                            iColorPatternRbtnCount = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern_Color_Count);
                            iSpeed_Ripple = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strSpeed);
                            iBrightness = Convert.ToByte(m_customEffectInfo.customEffectSettings[(8 * load_i) + load_j].strLightness);
                            // iRandom is converted with ToByte here, so a stored value outside 0
                            // to 255 throws OverflowException. The other branches convert it with
                            // ToInt32.
                            iRandom = Convert.ToByte(m_customEffectInfo.customEffectSettings[(8 * load_i) + load_j].strColor_Random);


                            m_bLoadRipple = true;

                            //group get
                            if (m_bLoadRipple)
                            {
                                // The flag was set just above, so this block always runs. Ripple
                                // groups are used as stored, 0-based.
                                group_r = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strGroup_Ripple);
                            }
                            //group get

                            //seperator location
                            m_settings[group_r].SeparateLocation[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern01_Color_Proporty);
                            m_settings[group_r].SeparateLocation[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern02_Color_Proporty);
                            m_settings[group_r].SeparateLocation[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern03_Color_Proporty);
                            m_settings[group_r].SeparateLocation[3] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern04_Color_Proporty);
                            m_settings[group_r].SeparateLocation[4] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern05_Color_Proporty);
                            m_settings[group_r].SeparateLocation[5] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern06_Color_Proporty);
                            m_settings[group_r].SeparateLocation[6] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern07_Color_Proporty);

                            //seperator location

                            //color second
                            ucColorR_Ripple.bDoNotTriggerTextChange = true;
                            ucColorG_Ripple.bDoNotTriggerTextChange = true;
                            ucColorB_Ripple.bDoNotTriggerTextChange = true;

                            if (static_Count != 0)
                            {
                                // Same mapping as wave: slot n goes to row n - 1, with channels R,
                                // G, B in columns 0 to 2. It is copied only when static_Count is
                                // non-zero.
                                m_settings[group_r].SeparateColor[0, 0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern01_ColorR);
                                m_settings[group_r].SeparateColor[0, 1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern01_ColorG);
                                m_settings[group_r].SeparateColor[0, 2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern01_ColorB);

                                m_settings[group_r].SeparateColor[1, 0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern02_ColorR);
                                m_settings[group_r].SeparateColor[1, 1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern02_ColorG);
                                m_settings[group_r].SeparateColor[1, 2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern02_ColorB);

                                m_settings[group_r].SeparateColor[2, 0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern03_ColorR);
                                m_settings[group_r].SeparateColor[2, 1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern03_ColorG);
                                m_settings[group_r].SeparateColor[2, 2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern03_ColorB);

                                m_settings[group_r].SeparateColor[3, 0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern04_ColorR);
                                m_settings[group_r].SeparateColor[3, 1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern04_ColorG);
                                m_settings[group_r].SeparateColor[3, 2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern04_ColorB);

                                m_settings[group_r].SeparateColor[4, 0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern05_ColorR);
                                m_settings[group_r].SeparateColor[4, 1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern05_ColorG);
                                m_settings[group_r].SeparateColor[4, 2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern05_ColorB);

                                m_settings[group_r].SeparateColor[5, 0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern06_ColorR);
                                m_settings[group_r].SeparateColor[5, 1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern06_ColorG);
                                m_settings[group_r].SeparateColor[5, 2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern06_ColorB);

                                m_settings[group_r].SeparateColor[6, 0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern07_ColorR);
                                m_settings[group_r].SeparateColor[6, 1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern07_ColorG);
                                m_settings[group_r].SeparateColor[6, 2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strPattern07_ColorB);
                            }
                            //color second
                            ucColorR_Ripple.bDoNotTriggerTextChange = false;
                            // After the flags are lowered, the ripple pattern combo box is cleared
                            // for every ripple cell, checked or not.
                            ucColorG_Ripple.bDoNotTriggerTextChange = false;
                            ucColorB_Ripple.bDoNotTriggerTextChange = false;

                            //combobox reset
                            cbColorPattern_Ripple.SelectedIndex = -1;
                            //combobox reset


                            //checkbox check
                            if (j == 1)
                            {
                                // A checked ripple cell selects group_r and clears its flag before
                                // ticking the key.
                                this.lvEffect.SelectedIndex = group_r;
                                m_bLoadRipple = false;
                                ckKey[row, column].IsChecked = true;
                            }
                            //checkbox check
                        }
                        //load reactive
                        if (i == 3)
                        {
                            load_i = row;
                            load_j = column;

                            // Reactive mirrors breathing: it reads its own speed field but shares
                            // iRandom, iSingleDouble and iBrightness with the other branches.
                            iSpeed_Reactive = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strSpeed);
                            iRandom = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColor_Random);
                            iSingleDouble = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strSingleDouble);
                            iBrightness = Convert.ToByte(m_customEffectInfo.customEffectSettings[(8 * load_i) + load_j].strLightness);
                            m_bLoadReactive = true;
                            //group get
                            if (m_bLoadReactive)
                            {
                                // The flag was set just above, so this block always runs. Reactive
                                // groups are used as stored, 0-based.
                                group_q = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strGroup_Reactive);
                            }
                            //group get

                            //colorlevel

                            ucColorR_Reactive.bDoNotTriggerTextChange = true;
                            ucColorG_Reactive.bDoNotTriggerTextChange = true;
                            ucColorB_Reactive.bDoNotTriggerTextChange = true;

                            if (static_Count != 0)
                            {

                                // Mode "0" fills ReactiveColor_Single, and mode "1" fills
                                // ReactiveColor_Double01 and Double02. Any other string copies
                                // nothing.
                                if (m_customEffectInfo.customEffectSettings[(8 * row) + column].strSingleDouble == "0")//0=single
                                {
                                    // Each channel is written to ReactiveColor_Single and also to
                                    // iCEColorLevel1, the same group-indexed table breathing
                                    // fills. A breathing cell and a reactive cell in one group
                                    // therefore overwrite each other there.
                                    iCEColorLevel1[group_q, 0] = Convert.ToInt32(m_settings[group_q].ReactiveColor_Single[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel1R));
                                    iCEColorLevel1[group_q, 1] = Convert.ToInt32(m_settings[group_q].ReactiveColor_Single[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel1G));
                                    iCEColorLevel1[group_q, 2] = Convert.ToInt32(m_settings[group_q].ReactiveColor_Single[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel1B));
                                }
                                else if (m_customEffectInfo.customEffectSettings[(8 * row) + column].strSingleDouble == "1")//1=double
                                {
                                    iCEColorLevel1[group_q, 0] = Convert.ToInt32(m_settings[group_q].ReactiveColor_Double01[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel1R));
                                    iCEColorLevel1[group_q, 1] = Convert.ToInt32(m_settings[group_q].ReactiveColor_Double01[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel1G));
                                    iCEColorLevel1[group_q, 2] = Convert.ToInt32(m_settings[group_q].ReactiveColor_Double01[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel1B));

                                    iCEColorLevel2[group_q, 0] = Convert.ToInt32(m_settings[group_q].ReactiveColor_Double02[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel2R));
                                    iCEColorLevel2[group_q, 1] = Convert.ToInt32(m_settings[group_q].ReactiveColor_Double02[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel2G));
                                    iCEColorLevel2[group_q, 2] = Convert.ToInt32(m_settings[group_q].ReactiveColor_Double02[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel2B));
                                }
                                // Random "1" zeroes both double arrays and the group's
                                // iCEColorLevel rows after the copy, but leaves
                                // ReactiveColor_Single as read.
                                if (m_customEffectInfo.customEffectSettings[(8 * row) + column].strColor_Random == "1")//1=random
                                {
                                    iCEColorLevel1[group_q, 0] = Convert.ToInt32(m_settings[group_q].ReactiveColor_Double01[0] = 0);
                                    iCEColorLevel1[group_q, 1] = Convert.ToInt32(m_settings[group_q].ReactiveColor_Double01[1] = 0);
                                    iCEColorLevel1[group_q, 2] = Convert.ToInt32(m_settings[group_q].ReactiveColor_Double01[2] = 0);

                                    iCEColorLevel2[group_q, 0] = Convert.ToInt32(m_settings[group_q].ReactiveColor_Double02[0] = 0);
                                    iCEColorLevel2[group_q, 1] = Convert.ToInt32(m_settings[group_q].ReactiveColor_Double02[1] = 0);
                                    iCEColorLevel2[group_q, 2] = Convert.ToInt32(m_settings[group_q].ReactiveColor_Double02[2] = 0);
                                }
                            }
                            //colorlevel

                            ucColorR_Reactive.bDoNotTriggerTextChange = false;
                            ucColorG_Reactive.bDoNotTriggerTextChange = false;
                            ucColorB_Reactive.bDoNotTriggerTextChange = false;


                            //checkbox check
                            if (j == 1)
                            {
                                // A checked reactive cell selects group_q and clears its flag
                                // before ticking the key.
                                this.lvEffect.SelectedIndex = group_q;
                                m_bLoadReactive = false;
                                ckKey[row, column].IsChecked = true;
                            }
                            //checkbox check
                        }
                        //load starrynight
                        if (i == 6)
                        {
                            load_i = row;
                            load_j = column;

                            // Starry night adds a sky switch read from strColor_Sky_ON_OFF into
                            // its own field. The switch decides below whether the stored
                            // background colour is used.
                            iSpeed_Starrynight = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strSpeed);//speed
                            iStarryswitch_Sky = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColor_Sky_ON_OFF);
                            iRandom = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColor_Random);
                            iSingleDouble = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strSingleDouble);
                            iBrightness = Convert.ToByte(m_customEffectInfo.customEffectSettings[(8 * load_i) + load_j].strLightness);
                            m_bLoadStarrynight = true;
                            //group get
                            if (m_bLoadStarrynight)
                            {
                                // The flag was set just above, so this block always runs. Starry
                                // night groups are used as stored, 0-based.
                                group_h = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strGroup_Starrynight);
                            }
                            //group get

                            ucColorR_StarryNight.bDoNotTriggerTextChange = true;
                            ucColorG_StarryNight.bDoNotTriggerTextChange = true;
                            ucColorB_StarryNight.bDoNotTriggerTextChange = true;

                            if (static_Count != 0)
                            {
                                // Switch 0 copies the background colour into both StarryNight_Sky
                                // and iCEBackgroundColor. Any other value zeroes only
                                // iCEBackgroundColor and leaves StarryNight_Sky as it was. For
                                // example, switch 1 gives iCEBackgroundColor[group_h] = 0, 0, 0.
                                if (this.iStarryswitch_Sky == 0)
                                {
                                    iCEBackgroundColor[group_h, 0] = Convert.ToInt32(m_settings[group_h].StarryNight_Sky[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strBackGroundColorR));
                                    iCEBackgroundColor[group_h, 1] = Convert.ToInt32(m_settings[group_h].StarryNight_Sky[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strBackGroundColorG));
                                    iCEBackgroundColor[group_h, 2] = Convert.ToInt32(m_settings[group_h].StarryNight_Sky[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strBackGroundColorB));
                                }
                                else
                                {
                                    iCEBackgroundColor[group_h, 0] = 0;
                                    iCEBackgroundColor[group_h, 1] = 0;
                                    iCEBackgroundColor[group_h, 2] = 0;
                                }
                                // Here the mode is tested through the iSingleDouble field read
                                // above, not the raw string. The result matches the string test
                                // for "0" and "1", and any other value copies no star colours.
                                if (iSingleDouble == 0)
                                {
                                    iCEColorLevel1[group_h, 0] = Convert.ToInt32(m_settings[group_h].StarryNight_Stars_Single[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel1R));
                                    iCEColorLevel1[group_h, 1] = Convert.ToInt32(m_settings[group_h].StarryNight_Stars_Single[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel1G));
                                    iCEColorLevel1[group_h, 2] = Convert.ToInt32(m_settings[group_h].StarryNight_Stars_Single[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel1B));
                                }
                                else if (iSingleDouble == 1)
                                {
                                    iCEColorLevel1[group_h, 0] = Convert.ToInt32(m_settings[group_h].StarryNight_Stars_Double01[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel1R));
                                    iCEColorLevel1[group_h, 1] = Convert.ToInt32(m_settings[group_h].StarryNight_Stars_Double01[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel1G));
                                    iCEColorLevel1[group_h, 2] = Convert.ToInt32(m_settings[group_h].StarryNight_Stars_Double01[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel1B));


                                    iCEColorLevel2[group_h, 0] = Convert.ToInt32(m_settings[group_h].StarryNight_Stars_Double02[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel2R));
                                    iCEColorLevel2[group_h, 1] = Convert.ToInt32(m_settings[group_h].StarryNight_Stars_Double02[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel2G));
                                    iCEColorLevel2[group_h, 2] = Convert.ToInt32(m_settings[group_h].StarryNight_Stars_Double02[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel2B));
                                }

                                // Tests the iRandom field just read. A value of 1 zeroes both
                                // double star arrays and the group's iCEColorLevel rows, but
                                // leaves the single star array and the background colour as set
                                // above.
                                if (iRandom == 1)
                                {
                                    iCEColorLevel1[group_h, 0] = Convert.ToInt32(m_settings[group_h].StarryNight_Stars_Double01[0] = 0);
                                    iCEColorLevel1[group_h, 1] = Convert.ToInt32(m_settings[group_h].StarryNight_Stars_Double01[1] = 0);
                                    iCEColorLevel1[group_h, 2] = Convert.ToInt32(m_settings[group_h].StarryNight_Stars_Double01[2] = 0);

                                    iCEColorLevel2[group_h, 0] = Convert.ToInt32(m_settings[group_h].StarryNight_Stars_Double02[0] = 0);
                                    iCEColorLevel2[group_h, 1] = Convert.ToInt32(m_settings[group_h].StarryNight_Stars_Double02[1] = 0);
                                    iCEColorLevel2[group_h, 2] = Convert.ToInt32(m_settings[group_h].StarryNight_Stars_Double02[2] = 0);

                                }
                            }


                            ucColorR_StarryNight.bDoNotTriggerTextChange = false;
                            ucColorG_StarryNight.bDoNotTriggerTextChange = false;
                            ucColorB_StarryNight.bDoNotTriggerTextChange = false;

                            //checkbox check
                            if (j == 1)
                            {
                                // A checked starry night cell selects group_h and clears its flag
                                // before ticking the key.
                                this.lvEffect.SelectedIndex = group_h;
                                m_bLoadStarrynight = false;
                                ckKey[row, column].IsChecked = true;
                            }
                            //checkbox check

                        }
                        //load quicksand
                        if (i == 7)
                        {
                            load_i = row;
                            load_j = column;

                            // Quicksand reads speed, random flag, brightness and direction into
                            // the shared fields. The random flag does not zero any colours in this
                            // branch.
                            iSpeed_Quicksand = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strSpeed);
                            iRandom = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColor_Random);
                            iBrightness = Convert.ToByte(m_customEffectInfo.customEffectSettings[(8 * load_i) + load_j].strLightness);
                            // Direction is converted with ToByte here, while wave uses ToInt32.
                            // Both write the same iDirection field.
                            iDirection = Convert.ToByte(m_customEffectInfo.customEffectSettings[(8 * load_i) + load_j].strDirection);
                            m_bLoadQuicksand = true;
                            //group get
                            if (m_bLoadQuicksand)
                            {
                                // The flag was set just above, so this block always runs.
                                // Quicksand groups are used as stored, 0-based.
                                group_s = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strGroup_Quicksand);
                            }
                            //group get

                            ucColorR_Quicksand.bDoNotTriggerTextChange = true;
                            ucColorG_Quicksand.bDoNotTriggerTextChange = true;
                            ucColorB_Quicksand.bDoNotTriggerTextChange = true;

                            if (static_Count != 0)
                            {
                                // Six sand rows, each an R, G, B triple, are copied from the
                                // strColor_sandrow fields into iQuicksandColor01 to 06 of the
                                // group. Nothing is written to iCEColorLevel1, iCEColorLevel2 or
                                // iCEBackgroundColor.
                                this.m_settings[group_s].iQuicksandColor01[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColor_sandrow1_ColorR);
                                this.m_settings[group_s].iQuicksandColor01[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColor_sandrow1_ColorG);
                                this.m_settings[group_s].iQuicksandColor01[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColor_sandrow1_ColorB);

                                this.m_settings[group_s].iQuicksandColor02[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColor_sandrow2_ColorR);
                                this.m_settings[group_s].iQuicksandColor02[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColor_sandrow2_ColorG);
                                this.m_settings[group_s].iQuicksandColor02[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColor_sandrow2_ColorB);

                                this.m_settings[group_s].iQuicksandColor03[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColor_sandrow3_ColorR);
                                this.m_settings[group_s].iQuicksandColor03[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColor_sandrow3_ColorG);
                                this.m_settings[group_s].iQuicksandColor03[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColor_sandrow3_ColorB);

                                this.m_settings[group_s].iQuicksandColor04[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColor_sandrow4_ColorR);
                                this.m_settings[group_s].iQuicksandColor04[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColor_sandrow4_ColorG);
                                this.m_settings[group_s].iQuicksandColor04[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColor_sandrow4_ColorB);

                                this.m_settings[group_s].iQuicksandColor05[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColor_sandrow5_ColorR);
                                this.m_settings[group_s].iQuicksandColor05[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColor_sandrow5_ColorG);
                                this.m_settings[group_s].iQuicksandColor05[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColor_sandrow5_ColorB);

                                this.m_settings[group_s].iQuicksandColor06[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColor_sandrow6_ColorR);
                                this.m_settings[group_s].iQuicksandColor06[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColor_sandrow6_ColorG);
                                this.m_settings[group_s].iQuicksandColor06[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColor_sandrow6_ColorB);
                            }

                            ucColorR_Quicksand.bDoNotTriggerTextChange = false;
                            ucColorG_Quicksand.bDoNotTriggerTextChange = false;
                            ucColorB_Quicksand.bDoNotTriggerTextChange = false;


                            //checkbox check
                            if (j == 1)
                            {
                                // A checked quicksand cell selects group_s and clears its flag
                                // before ticking the key.
                                this.lvEffect.SelectedIndex = group_s;
                                m_bLoadQuicksand = false;
                                ckKey[row, column].IsChecked = true;
                            }
                            //checkbox check
                        }

                        //load current
                        if (i == 8)
                        {
                            load_i = row;
                            load_j = column;

                            // Current repeats the starry night steps with its own speed and sky
                            // switch fields, sharing iRandom, iSingleDouble and iBrightness with
                            // the other branches.
                            iSpeed_Current = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strSpeed);
                            iCurrentswitch_Sky = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColor_Sky_ON_OFF);
                            iRandom = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColor_Random);
                            iSingleDouble = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strSingleDouble);
                            iBrightness = Convert.ToByte(m_customEffectInfo.customEffectSettings[(8 * load_i) + load_j].strLightness);
                            m_bLoadCurrent = true;
                            //group get
                            if (m_bLoadCurrent)
                            {
                                // The flag was set just above, so this block always runs. Current
                                // groups are used as stored, 0-based.
                                group_k = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strGroup_Current);
                            }
                            //group get

                            ucColorR_Current.bDoNotTriggerTextChange = true;
                            ucColorG_Current.bDoNotTriggerTextChange = true;
                            ucColorB_Current.bDoNotTriggerTextChange = true;

                            if (static_Count != 0)
                            {
                                // Switch 0 copies the background colour into Current_Sky and
                                // iCEBackgroundColor. Any other value zeroes only
                                // iCEBackgroundColor. Starry night, current and raindrop all write
                                // that table by group, so the last of them in the walk decides a
                                // group's row.
                                if (this.iCurrentswitch_Sky == 0)
                                {
                                    iCEBackgroundColor[group_k, 0] = Convert.ToInt32(m_settings[group_k].Current_Sky[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strBackGroundColorR));
                                    iCEBackgroundColor[group_k, 1] = Convert.ToInt32(m_settings[group_k].Current_Sky[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strBackGroundColorG));
                                    iCEBackgroundColor[group_k, 2] = Convert.ToInt32(m_settings[group_k].Current_Sky[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strBackGroundColorB));
                                }
                                else
                                {
                                    iCEBackgroundColor[group_k, 0] = 0;
                                    iCEBackgroundColor[group_k, 1] = 0;
                                    iCEBackgroundColor[group_k, 2] = 0;
                                }
                                // Mode 0 fills Current_Stars_Single, and mode 1 fills both
                                // Current_Stars_Double arrays. Each channel is also written to the
                                // shared iCEColorLevel tables.
                                if (iSingleDouble == 0)
                                {
                                    iCEColorLevel1[group_k, 0] = Convert.ToInt32(m_settings[group_k].Current_Stars_Single[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel1R));
                                    iCEColorLevel1[group_k, 1] = Convert.ToInt32(m_settings[group_k].Current_Stars_Single[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel1G));
                                    iCEColorLevel1[group_k, 2] = Convert.ToInt32(m_settings[group_k].Current_Stars_Single[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel1B));
                                }
                                else if (iSingleDouble == 1)
                                {
                                    iCEColorLevel1[group_k, 0] = Convert.ToInt32(m_settings[group_k].Current_Stars_Double01[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel1R));
                                    iCEColorLevel1[group_k, 1] = Convert.ToInt32(m_settings[group_k].Current_Stars_Double01[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel1G));
                                    iCEColorLevel1[group_k, 2] = Convert.ToInt32(m_settings[group_k].Current_Stars_Double01[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel1B));

                                    iCEColorLevel2[group_k, 0] = Convert.ToInt32(m_settings[group_k].Current_Stars_Double02[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel2R));
                                    iCEColorLevel2[group_k, 1] = Convert.ToInt32(m_settings[group_k].Current_Stars_Double02[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel2G));
                                    iCEColorLevel2[group_k, 2] = Convert.ToInt32(m_settings[group_k].Current_Stars_Double02[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel2B));
                                }

                                // Random 1 zeroes both double star arrays and the group's
                                // iCEColorLevel rows, leaving Current_Stars_Single and the sky
                                // colour as set above.
                                if (iRandom == 1)
                                {
                                    iCEColorLevel1[group_k, 0] = Convert.ToInt32(m_settings[group_k].Current_Stars_Double01[0] = 0);
                                    iCEColorLevel1[group_k, 1] = Convert.ToInt32(m_settings[group_k].Current_Stars_Double01[1] = 0);
                                    iCEColorLevel1[group_k, 2] = Convert.ToInt32(m_settings[group_k].Current_Stars_Double01[2] = 0);

                                    iCEColorLevel2[group_k, 0] = Convert.ToInt32(m_settings[group_k].Current_Stars_Double02[0] = 0);
                                    iCEColorLevel2[group_k, 1] = Convert.ToInt32(m_settings[group_k].Current_Stars_Double02[1] = 0);
                                    iCEColorLevel2[group_k, 2] = Convert.ToInt32(m_settings[group_k].Current_Stars_Double02[2] = 0);

                                }
                            }


                            ucColorR_Current.bDoNotTriggerTextChange = false;
                            ucColorG_Current.bDoNotTriggerTextChange = false;
                            ucColorB_Current.bDoNotTriggerTextChange = false;

                            //checkbox check
                            if (j == 1)
                            {
                                // A checked current cell selects group_k and clears its flag
                                // before ticking the key.
                                this.lvEffect.SelectedIndex = group_k;
                                m_bLoadCurrent = false;
                                ckKey[row, column].IsChecked = true;
                            }
                            //checkbox check
                        }
                        //load raindrop
                        if (i == 9)
                        {
                            load_i = row;
                            load_j = column;

                            // Raindrop repeats the starry night steps with its own speed and sky
                            // switch fields and the RainDrop arrays of m_settings.
                            iSpeed_RainDrop = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strSpeed);
                            iRainDropswitch_Sky = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColor_Sky_ON_OFF);
                            iRandom = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColor_Random);
                            iSingleDouble = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strSingleDouble);
                            iBrightness = Convert.ToByte(m_customEffectInfo.customEffectSettings[(8 * load_i) + load_j].strLightness);
                            m_bLoadRainDrop = true;
                            //group get
                            if (m_bLoadRainDrop)
                            {
                                // The flag was set just above, so this block always runs. Raindrop
                                // groups are used as stored, 0-based.
                                group_d = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strGroup_RainDrop);
                            }
                            //group get

                            ucColorR_RainDrop.bDoNotTriggerTextChange = true;
                            ucColorG_RainDrop.bDoNotTriggerTextChange = true;
                            ucColorB_RainDrop.bDoNotTriggerTextChange = true;

                            if (static_Count != 0)
                            {
                                // Switch 0 copies the background colour into RainDrop_Sky and
                                // iCEBackgroundColor. Any other value zeroes only
                                // iCEBackgroundColor[group_d] and leaves RainDrop_Sky unchanged.
                                if (this.iRainDropswitch_Sky == 0)
                                {
                                    iCEBackgroundColor[group_d, 0] = Convert.ToInt32(m_settings[group_d].RainDrop_Sky[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strBackGroundColorR));
                                    iCEBackgroundColor[group_d, 1] = Convert.ToInt32(m_settings[group_d].RainDrop_Sky[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strBackGroundColorG));
                                    iCEBackgroundColor[group_d, 2] = Convert.ToInt32(m_settings[group_d].RainDrop_Sky[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strBackGroundColorB));
                                }
                                else
                                {
                                    iCEBackgroundColor[group_d, 0] = 0;
                                    iCEBackgroundColor[group_d, 1] = 0;
                                    iCEBackgroundColor[group_d, 2] = 0;
                                }
                                // Mode 0 fills RainDrop_Stars_Single, and mode 1 fills both
                                // RainDrop_Stars_Double arrays. Any other value copies no star
                                // colours.
                                if (iSingleDouble == 0)
                                {
                                    iCEColorLevel1[group_d, 0] = Convert.ToInt32(m_settings[group_d].RainDrop_Stars_Single[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel1R));
                                    iCEColorLevel1[group_d, 1] = Convert.ToInt32(m_settings[group_d].RainDrop_Stars_Single[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel1G));
                                    iCEColorLevel1[group_d, 2] = Convert.ToInt32(m_settings[group_d].RainDrop_Stars_Single[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel1B));
                                }
                                else if (iSingleDouble == 1)
                                {
                                    iCEColorLevel1[group_d, 0] = Convert.ToInt32(m_settings[group_d].RainDrop_Stars_Double01[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel1R));
                                    iCEColorLevel1[group_d, 1] = Convert.ToInt32(m_settings[group_d].RainDrop_Stars_Double01[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel1G));
                                    iCEColorLevel1[group_d, 2] = Convert.ToInt32(m_settings[group_d].RainDrop_Stars_Double01[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel1B));

                                    iCEColorLevel2[group_d, 0] = Convert.ToInt32(m_settings[group_d].RainDrop_Stars_Double02[0] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel2R));
                                    iCEColorLevel2[group_d, 1] = Convert.ToInt32(m_settings[group_d].RainDrop_Stars_Double02[1] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel2G));
                                    iCEColorLevel2[group_d, 2] = Convert.ToInt32(m_settings[group_d].RainDrop_Stars_Double02[2] = Convert.ToInt32(m_customEffectInfo.customEffectSettings[(8 * row) + column].strColorLevel2B));
                                }

                                // Random 1 zeroes both double arrays and the group's iCEColorLevel
                                // rows after the copy, whatever the mode.
                                if (iRandom == 1)
                                {
                                    iCEColorLevel1[group_d, 0] = Convert.ToInt32(m_settings[group_d].RainDrop_Stars_Double01[0] = 0);
                                    iCEColorLevel1[group_d, 1] = Convert.ToInt32(m_settings[group_d].RainDrop_Stars_Double01[1] = 0);
                                    iCEColorLevel1[group_d, 2] = Convert.ToInt32(m_settings[group_d].RainDrop_Stars_Double01[2] = 0);

                                    iCEColorLevel2[group_d, 0] = Convert.ToInt32(m_settings[group_d].RainDrop_Stars_Double02[0] = 0);
                                    iCEColorLevel2[group_d, 1] = Convert.ToInt32(m_settings[group_d].RainDrop_Stars_Double02[1] = 0);
                                    iCEColorLevel2[group_d, 2] = Convert.ToInt32(m_settings[group_d].RainDrop_Stars_Double02[2] = 0);

                                }
                            }


                            ucColorR_RainDrop.bDoNotTriggerTextChange = false;
                            ucColorG_RainDrop.bDoNotTriggerTextChange = false;
                            ucColorB_RainDrop.bDoNotTriggerTextChange = false;

                            //checkbox check
                            if (j == 1)
                            {
                                // A checked raindrop cell selects group_d and clears its flag
                                // before ticking the key. This is the last branch of the cell
                                // walk.
                                this.lvEffect.SelectedIndex = group_d;
                                m_bLoadRainDrop = false;
                                ckKey[row, column].IsChecked = true;
                            }
                            //checkbox check
                        }
                    }
                }
           
            #endregion
            
            //gamingpreset start
            if (Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckWASD")) > 0)
            {
                // Preset values are 1-based group numbers, with 0 meaning off. For example, ckWASD
                // = 3 selects list item 2 and ticks the ckWASD box. The value is read once for the
                // test and again here.
                int temp_ckWASD = Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckWASD"));
                // The group is selected before the preset box is ticked, as with the key boxes, so
                // anything reacting to the tick sees that group selected.
                this.lvEffect.SelectedIndex = temp_ckWASD - 1;
                ckWASD.IsChecked = true;
            }
            // Each active preset overwrites lvEffect's selection. When several are on, the last in
            // this order is left selected: WASD, QWER, numbers, Fn keys, arrows, all.
            if (Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckQWER")) > 0)
            {
                int temp_ckQWER = Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckQWER"));
                this.lvEffect.SelectedIndex = temp_ckQWER - 1;
                ckQWER.IsChecked = true;
            }
            if (Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckNumbers")) > 0)
            {
                // Same pattern: value minus one is the group selected for the number-row preset.
                int temp_ckNumbers = Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckNumbers"));
                this.lvEffect.SelectedIndex = temp_ckNumbers - 1;
                ckNumbers.IsChecked = true;
            }
            if (Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckFnKeys")) > 0)
            {
                // Same pattern for the Fn-key preset: value minus one selects the group, then
                // ckFnKeys is ticked.
                int temp_ckFnKeys = Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckFnKeys"));
                this.lvEffect.SelectedIndex = temp_ckFnKeys - 1;
                ckFnKeys.IsChecked = true;
            }
            if (Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckArrowKeys ")) > 0)
            {
                // The arrow-key value minus one selects the group before ckArrowKeys is ticked.
                int temp_ckArrowKeys = Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckArrowKeys"));
                this.lvEffect.SelectedIndex = temp_ckArrowKeys - 1;
                ckArrowKeys.IsChecked = true;
            }
            if (Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckAll")) > 0)
            {
                int temp_ckAll = Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckAll"));
                // ckAll is checked last, so when it is active its group is the final selection.
                // The method's closing step then sets m_bLoadProfile_or_Not to true. Because that
                // step comes last, an exception anywhere above leaves that flag as it was.
                this.lvEffect.SelectedIndex = temp_ckAll - 1;
                ckAll.IsChecked = true;
            }
            //gamingpreset end

            //finish loading file
            m_bLoadProfile_or_Not = true;
        }
    }
}
