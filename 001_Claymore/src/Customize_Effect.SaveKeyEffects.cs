/*
 * Builds and saves the per-cell custom effect table for one key group, the one chosen by
 * iKeyCount. It first makes sure m_customEffectInfo holds one CustomEffectSettings entry per cell
 * of a COL by 8 grid. It then writes the profile header and this group's list-view entry through
 * IniHelper. Next it walks m_protocolInfo.groupMap.byteSelectEffect and fills each matching cell
 * from the group's effect number, group, colour and m_settings data; cells marked 0xfe get fixed
 * values instead. Finally the whole table is written out through XmlHelper. Cells this call does
 * not touch keep whatever m_customEffectInfo already held, so the saved table builds up across
 * calls.
 */
namespace Claymore
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Markup;

    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Fills the table for one key group and saves it. iProfile is zero-based and becomes
        /// one-based in the INI writes. iKeyCount is the row used in every per-group array read
        /// here: iEffect_Number, iEffect_Group, iCEColor, m_settings, m_bCheckedKey and
        /// effectModeData. So iKeyCount must be a valid index into all of them at once. Nothing is
        /// returned; the results are the INI writes, the changed entries of m_customEffectInfo and
        /// the XML file write at the end. A few colour fields of the control also change as a side
        /// effect for effects 6 and 7.
        /// </summary>
        private void inifunction_ckKey(int iProfile, int iKeyCount)
        {
            // Created lazily so the indexing below always has an object to write into. An existing
            // object is kept as it is, together with every entry a previous call filled. This
            // reuse is what lets several key groups add up in one saved table.
            if (this.m_customEffectInfo == null)
            {
                // A fresh CustomEffectInfo starts with no settings list, so the null check that
                // follows will always build the list on this path.
                this.m_customEffectInfo = new CustomEffectInfo();
            }
            // The list is built only when it is missing. If a list already exists, its length is
            // not checked. The loop below reads index 8 * k + m for k up to COL - 1, so an
            // existing list must already hold at least 8 * COL entries.
            if (this.m_customEffectInfo.customEffectSettings == null)
            {
                // The new list starts empty and is filled in the nested loop, one entry per grid
                // cell.
                this.m_customEffectInfo.customEffectSettings = new List<CustomEffectSettings>();
                // The outer index plays the role of k in the loop further down, and the inner
                // index plays the role of m. Adding entries in this order places cell (k, m) at
                // position 8 * k + m. For example, with COL equal to 3 the list has 24 entries,
                // and cell (2, 3) sits at 19.
                for (int i = 0; i < COL; i++)
                {
                    // The inner count of 8 matches the multiplier in the 8 * k + m index used
                    // later. Changing one without the other would shift every cell to the wrong
                    // entry.
                    for (int j = 0; j < 8; j++)
                    {
                        // Each cell gets its own new object rather than a shared one. Setting a
                        // field on one cell below must not change any other cell.
                        CustomEffectSettings item = new CustomEffectSettings();
                        // Appending in loop order is what fixes each cell's position in the list.
                        // Inserting at any other place would break the 8 * k + m mapping.
                        this.m_customEffectInfo.customEffectSettings.Add(item);
                    }
                }
            }
            // The profile index is set first, ahead of all the setCEProfile calls that follow.
            // iProfile is shifted by one, so iProfile 0 is passed as 1 and iProfile 2 as 3.
            IniHelper.getInstance().setCEProfileIndex(iProfile + 1);
            // The name is built from the same one-based number. For iProfile 0 the stored name is
            // "Profile 1", and for iProfile 4 it is "Profile 5".
            IniHelper.getInstance().setCEProfile("Profile", "Name", "Profile " + ((iProfile + 1)).ToString());
            // Written as the fixed string "1" on every call, whatever the key group or its effect.
            IniHelper.getInstance().setCEProfile("Profile", "Customize Effect", "1");
            // Records how many items lvEffect holds at the moment of the call, as a decimal
            // string. An empty list view stores "0". The count is read again on every call, so it
            // follows changes to the list between saves.
            IniHelper.getInstance().setCEProfile("Profile", "Group Listview Count", this.lvEffect.Items.Count.ToString());
            // Written as the fixed string "0" on every call.
            IniHelper.getInstance().setCEProfile("Profile", "Default", "0");
            // Only the value written under this group's "Index" key differs between the two
            // branches. A group whose effect number is 0xb0 (176) is stored as "0". Any other
            // effect number is stored as its own decimal value.
            if (this.iEffect_Number[iKeyCount] == 0xb0)
            {
                // The game preset call runs only while m_bGamePresetflag is set. It receives the
                // same iKeyCount as the rest of the method.
                if (this.m_bGamePresetflag)
                {
                    // This call comes before the list-view write in both branches, so the order of
                    // the two steps does not depend on the effect number.
                    this.GamePresetini(iKeyCount);
                }
                // The key name is "Index" plus the one-based group number. With iKeyCount 0 this
                // writes Index1 = "0".
                IniHelper.getInstance().setCEProfile("List View", "Index" + ((iKeyCount + 1)).ToString(), "0");
            }
            else
            {
                // This repeats the same preset check as the 0xb0 branch, so the preset call
                // happens for every effect number whenever the flag is set.
                if (this.m_bGamePresetflag)
                {
                    // Called with the same argument as in the other branch, again before the INI
                    // write.
                    this.GamePresetini(iKeyCount);
                }
                // The raw effect number is stored as text. For example, iKeyCount 2 with effect
                // number 6 writes Index3 = "6".
                IniHelper.getInstance().setCEProfile("List View", "Index" + ((iKeyCount + 1)).ToString(), this.iEffect_Number[iKeyCount].ToString());
            }
            // Walks every cell of the grid, with k over COL rows and m over 8 columns, and reads
            // each cell's code from byteSelectEffect. A cell is handled in one of three ways. It
            // matches this group, in which case strIscheck becomes "1" and, if checked, its data
            // is filled. It is 0xfe, in which case fixed values are written. Otherwise it is left
            // exactly as it was.
            for (int k = 0; k < COL; k++)
            {
                // The column bound of 8 must stay equal to the width used when the list was built
                // and to the multiplier in 8 * k + m.
                for (int m = 0; m < 8; m++)
                {
                    // A cell matches when its code equals this group's effect number or equals 8.
                    // A cell holding 8 therefore passes the test for any group, so it is handed to
                    // whichever group is saved. The effect number is compared directly against the
                    // stored cell code, so the two must use the same numbering.
                    if ((this.m_protocolInfo.groupMap.byteSelectEffect[k, m] == this.iEffect_Number[iKeyCount]) || (this.m_protocolInfo.groupMap.byteSelectEffect[k, m] == 8))
                    {
                        // The cell's list position is 8 * k + m; for example k 1, m 5 gives entry
                        // 13. This flag is set before the checked test, so it becomes "1" even
                        // when m_bCheckedKey is false or the effect number has no branch below. In
                        // that case every other field keeps its earlier value.
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strIscheck = "1";
                        // Each branch below needs both the group's effect number and this cell
                        // being checked for the group in m_bCheckedKey. Since the effect number
                        // equals at most one of the listed values, at most one branch runs for a
                        // cell. The order of the branches does not change the result. The 0xb0
                        // branch stores no speed or direction.
                        if ((this.iEffect_Number[iKeyCount] == 0xb0) && this.m_bCheckedKey[iKeyCount, k, m])
                        {
                            // The effect code is written as "0", not as 176. This matches the "0"
                            // written for 0xb0 under the list-view Index key above.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strEffect = "0";
                            // The group number goes into the Static slot only. Each branch puts
                            // the group into exactly one slot and resets the other seven to "0",
                            // clearing a slot left over from an earlier save.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Static = this.iEffect_Group[iKeyCount].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Breath = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Colorcycle = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Wave = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Ripple = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Reactive = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Starrynight = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Quicksand = "0";
                            // The colour comes from the group's row of iCEColor, with column 0 as
                            // red, 1 as green and 2 as blue. Each value is stored as decimal text.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColorR = this.iCEColor[iKeyCount, 0].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColorG = this.iCEColor[iKeyCount, 1].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColorB = this.iCEColor[iKeyCount, 2].ToString();
                            // Fields this branch does not use are set to empty strings rather than
                            // skipped. This overwrites anything an earlier save left in the cell.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Partern = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Partern_Index = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Random = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ON_OFF = "";
                            // The sky colour triple is blanked along with the star and row
                            // triples, since only effect 6 fills them.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Star_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Star_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Star_ColorB = "";
                            // All six row colour triples are blanked here; only effect 7 gives
                            // them values.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow1_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow1_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow1_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow2_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow2_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow2_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow3_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow3_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow3_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow4_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow4_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow4_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow5_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow5_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow5_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow6_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow6_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow6_ColorB = "";
                            // Speed and direction are both left empty for this branch. Every other
                            // matched branch stores at least the speed.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strSpeed = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strDirection = "";
                        }
                        else if ((this.iEffect_Number[iKeyCount] == 1) && this.m_bCheckedKey[iKeyCount, k, m])
                        {
                            // For effect 1 the effect code is written as its own number, "1". The
                            // same holds for every branch except 0xb0.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strEffect = this.iEffect_Number[iKeyCount].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Static = "0";
                            // The group number goes into the Breath slot; the other seven slots
                            // are reset to "0".
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Breath = this.iEffect_Group[iKeyCount].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Colorcycle = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Wave = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Ripple = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Reactive = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Starrynight = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Quicksand = "0";
                            // Uses the same iCEColor row as the 0xb0 branch.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColorR = this.iCEColor[iKeyCount, 0].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColorG = this.iCEColor[iKeyCount, 1].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColorB = this.iCEColor[iKeyCount, 2].ToString();
                            // Pattern, random, sky, star and row fields are blanked because this
                            // branch does not use them.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Partern = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Partern_Index = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Random = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ON_OFF = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Star_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Star_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Star_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow1_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow1_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow1_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow2_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow2_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow2_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow3_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow3_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow3_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow4_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow4_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow4_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow5_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow5_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow5_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow6_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow6_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow6_ColorB = "";
                            // Speed is read from m_settings for this group and stored as decimal
                            // text. Direction stays empty.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strSpeed = this.m_settings[iKeyCount].iSpeed.ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strDirection = "";
                        }
                        else if ((this.iEffect_Number[iKeyCount] == 2) && this.m_bCheckedKey[iKeyCount, k, m])
                        {
                            // Effect 2 stores its number as "2" and puts the group into the
                            // Colorcycle slot.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strEffect = this.iEffect_Number[iKeyCount].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Static = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Breath = "0";
                            // Only this slot holds the group value; the others are written as "0".
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Colorcycle = this.iEffect_Group[iKeyCount].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Wave = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Ripple = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Reactive = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Starrynight = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Quicksand = "0";
                            // This is the only matched branch that writes a fixed colour of 0, 0,
                            // 0 instead of reading iCEColor. Whatever colour the group holds is
                            // not saved for this effect.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColorR = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColorG = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColorB = "0";
                            // Unused colour fields are blanked in the same way as in the other
                            // branches.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Partern = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Partern_Index = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Random = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ON_OFF = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Star_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Star_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Star_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow1_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow1_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow1_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow2_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow2_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow2_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow3_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow3_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow3_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow4_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow4_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow4_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow5_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow5_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow5_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow6_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow6_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow6_ColorB = "";
                            // Speed comes from m_settings; direction stays empty.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strSpeed = this.m_settings[iKeyCount].iSpeed.ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strDirection = "";
                        }
                        else if ((this.iEffect_Number[iKeyCount] == 4) && this.m_bCheckedKey[iKeyCount, k, m])
                        {
                            // Effect 4 stores "4" and puts the group into the Wave slot. Besides
                            // speed, it is the only branch that also saves the pattern fields,
                            // along with a direction.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strEffect = this.iEffect_Number[iKeyCount].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Static = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Breath = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Colorcycle = "0";
                            // The group value lands in the Wave slot, and the other seven slots
                            // are cleared to "0".
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Wave = this.iEffect_Group[iKeyCount].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Ripple = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Reactive = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Starrynight = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Quicksand = "0";
                            // The base colour still comes from iCEColor for this group.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColorR = this.iCEColor[iKeyCount, 0].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColorG = this.iCEColor[iKeyCount, 1].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColorB = this.iCEColor[iKeyCount, 2].ToString();
                            // The pattern choice comes from this group's m_settings entry.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Partern = this.m_settings[iKeyCount].iType1_ColorOrPattern.ToString();
                            // The pattern index is read from iColorPatternIndex, a field of the
                            // control that is not indexed by group. Every cell saved under effect
                            // 4 in a call gets the same value it holds at that moment.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Partern_Index = this.iColorPatternIndex.ToString();
                            // Random and the starry and sand colour fields are unused here, so
                            // they are blanked.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Random = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ON_OFF = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Star_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Star_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Star_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow1_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow1_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow1_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow2_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow2_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow2_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow3_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow3_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow3_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow4_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow4_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow4_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow5_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow5_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow5_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow6_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow6_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow6_ColorB = "";
                            // Speed is taken from m_settings for this group.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strSpeed = this.m_settings[iKeyCount].iSpeed.ToString();
                            // Direction is also taken from m_settings. Only effects 4 and 5 save a
                            // direction.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strDirection = this.m_settings[iKeyCount].iDirection.ToString();
                        }
                        else if ((this.iEffect_Number[iKeyCount] == 5) && this.m_bCheckedKey[iKeyCount, k, m])
                        {
                            // Effect 5 stores "5" and puts the group into the Ripple slot.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strEffect = this.iEffect_Number[iKeyCount].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Static = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Breath = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Colorcycle = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Wave = "0";
                            // The group lands in the Ripple slot, with all other group slots reset
                            // to "0".
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Ripple = this.iEffect_Group[iKeyCount].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Reactive = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Starrynight = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Quicksand = "0";
                            // The colour comes from iCEColor in the same way as the other
                            // colour-using branches.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColorR = this.iCEColor[iKeyCount, 0].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColorG = this.iCEColor[iKeyCount, 1].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColorB = this.iCEColor[iKeyCount, 2].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Partern = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Partern_Index = "";
                            // The random colour string is copied as it is from effectModeData for
                            // this group, with no conversion. Effects 6 and 7 read the same
                            // source.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Random = this.m_protocolInfo.groupMap.effectModeData[iKeyCount].strRandColor;
                            // Starry and sand colour fields are blanked because effect 5 does not
                            // use them.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ON_OFF = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Star_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Star_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Star_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow1_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow1_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow1_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow2_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow2_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow2_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow3_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow3_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow3_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow4_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow4_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow4_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow5_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow5_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow5_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow6_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow6_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow6_ColorB = "";
                            // Speed is read from m_settings.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strSpeed = this.m_settings[iKeyCount].iSpeed.ToString();
                            // Direction is read from m_settings, as in the effect 4 branch.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strDirection = this.m_settings[iKeyCount].iDirection.ToString();
                        }
                        else if ((this.iEffect_Number[iKeyCount] == 3) && this.m_bCheckedKey[iKeyCount, k, m])
                        {
                            // Effect 3 stores "3" and puts the group into the Reactive slot.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strEffect = this.iEffect_Number[iKeyCount].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Static = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Breath = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Colorcycle = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Wave = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Ripple = "0";
                            // Only the Reactive slot holds the group value here.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Reactive = this.iEffect_Group[iKeyCount].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Starrynight = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Quicksand = "0";
                            // The colour comes from the group's iCEColor row.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColorR = this.iCEColor[iKeyCount, 0].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColorG = this.iCEColor[iKeyCount, 1].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColorB = this.iCEColor[iKeyCount, 2].ToString();
                            // All extra colour fields are blanked, including random.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Partern = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Partern_Index = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Random = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ON_OFF = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Star_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Star_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Star_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow1_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow1_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow1_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow2_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow2_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow2_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow3_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow3_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow3_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow4_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow4_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow4_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow5_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow5_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow5_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow6_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow6_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow6_ColorB = "";
                            // Speed is saved; direction stays empty.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strSpeed = this.m_settings[iKeyCount].iSpeed.ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strDirection = "";
                        }
                        else if ((this.iEffect_Number[iKeyCount] == 6) && this.m_bCheckedKey[iKeyCount, k, m])
                        {
                            // Effect 6 stores "6" and puts the group into the Starrynight slot. It
                            // also fills the sky and star colour triples.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strEffect = this.iEffect_Number[iKeyCount].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Static = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Breath = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Colorcycle = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Wave = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Ripple = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Reactive = "0";
                            // The group lands in the Starrynight slot, and the other seven slots
                            // are set to "0".
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Starrynight = this.iEffect_Group[iKeyCount].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Quicksand = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColorR = this.iCEColor[iKeyCount, 0].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColorG = this.iCEColor[iKeyCount, 1].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColorB = this.iCEColor[iKeyCount, 2].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Partern = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Partern_Index = "";
                            // The random colour string is taken from the same effectModeData entry
                            // as effect 5.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Random = this.m_protocolInfo.groupMap.effectModeData[iKeyCount].strRandColor;
                            // The sky switch is read from iStarryswitch_Sky, a control field that
                            // is not per group. Every cell saved under effect 6 in one call gets
                            // the same switch value.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ON_OFF = this.iStarryswitch_Sky.ToString();
                            // The sky triple is copied from iBackground in m_settings for this
                            // group, with index 0 as red, 1 as green and 2 as blue.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ColorR = this.m_settings[iKeyCount].iBackground[0].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ColorG = this.m_settings[iKeyCount].iBackground[1].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ColorB = this.m_settings[iKeyCount].iBackground[2].ToString();
                            // The star triple is copied from iColor in the same m_settings entry,
                            // in the same red, green, blue order.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Star_ColorR = this.m_settings[iKeyCount].iColor[0].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Star_ColorG = this.m_settings[iKeyCount].iColor[1].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Star_ColorB = this.m_settings[iKeyCount].iColor[2].ToString();
                            // The sand row fields are unused for effect 6, so they are blanked.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow1_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow1_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow1_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow2_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow2_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow2_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow3_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow3_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow3_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow4_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow4_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow4_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow5_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow5_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow5_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow6_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow6_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow6_ColorB = "";
                            // Speed is saved; direction stays empty.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strSpeed = this.m_settings[iKeyCount].iSpeed.ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strDirection = "";
                            // The same sky and star colours are also copied into iColorStarrySky
                            // and iColorStarryStar on the control. This runs for every checked
                            // matching cell, but the values are identical each time. These fields
                            // change only when at least one cell takes this branch, and otherwise
                            // keep their old values.
                            this.iColorStarrySky[0] = this.m_settings[iKeyCount].iBackground[0];
                            this.iColorStarrySky[1] = this.m_settings[iKeyCount].iBackground[1];
                            this.iColorStarrySky[2] = this.m_settings[iKeyCount].iBackground[2];
                            this.iColorStarryStar[0] = this.m_settings[iKeyCount].iColor[0];
                            this.iColorStarryStar[1] = this.m_settings[iKeyCount].iColor[1];
                            this.iColorStarryStar[2] = this.m_settings[iKeyCount].iColor[2];
                        }
                        else if ((this.iEffect_Number[iKeyCount] == 7) && this.m_bCheckedKey[iKeyCount, k, m])
                        {
                            // Effect 7 stores "7" and puts the group into the Quicksand slot. It
                            // also fills all six row colour triples.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strEffect = this.iEffect_Number[iKeyCount].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Static = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Breath = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Colorcycle = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Wave = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Ripple = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Reactive = "0";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Starrynight = "0";
                            // Only the Quicksand slot receives the group value.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Quicksand = this.iEffect_Group[iKeyCount].ToString();
                            // The base colour still comes from iCEColor.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColorR = this.iCEColor[iKeyCount, 0].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColorG = this.iCEColor[iKeyCount, 1].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColorB = this.iCEColor[iKeyCount, 2].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Partern = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Partern_Index = "";
                            // The random colour string is read from effectModeData, as for effects
                            // 5 and 6.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Random = this.m_protocolInfo.groupMap.effectModeData[iKeyCount].strRandColor;
                            // The sky and star fields are unused by effect 7 and are blanked.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ON_OFF = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ColorB = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Star_ColorR = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Star_ColorG = "";
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Star_ColorB = "";
                            // Six row triples are copied from iColorRow1 through iColorRow6 of
                            // this group's m_settings. In each one, index 0 is red, 1 is green and
                            // 2 is blue.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow1_ColorR = this.m_settings[iKeyCount].iColorRow1[0].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow1_ColorG = this.m_settings[iKeyCount].iColorRow1[1].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow1_ColorB = this.m_settings[iKeyCount].iColorRow1[2].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow2_ColorR = this.m_settings[iKeyCount].iColorRow2[0].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow2_ColorG = this.m_settings[iKeyCount].iColorRow2[1].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow2_ColorB = this.m_settings[iKeyCount].iColorRow2[2].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow3_ColorR = this.m_settings[iKeyCount].iColorRow3[0].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow3_ColorG = this.m_settings[iKeyCount].iColorRow3[1].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow3_ColorB = this.m_settings[iKeyCount].iColorRow3[2].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow4_ColorR = this.m_settings[iKeyCount].iColorRow4[0].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow4_ColorG = this.m_settings[iKeyCount].iColorRow4[1].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow4_ColorB = this.m_settings[iKeyCount].iColorRow4[2].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow5_ColorR = this.m_settings[iKeyCount].iColorRow5[0].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow5_ColorG = this.m_settings[iKeyCount].iColorRow5[1].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow5_ColorB = this.m_settings[iKeyCount].iColorRow5[2].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow6_ColorR = this.m_settings[iKeyCount].iColorRow6[0].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow6_ColorG = this.m_settings[iKeyCount].iColorRow6[1].ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow6_ColorB = this.m_settings[iKeyCount].iColorRow6[2].ToString();
                            // Speed is saved; direction stays empty.
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strSpeed = this.m_settings[iKeyCount].iSpeed.ToString();
                            this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strDirection = "";
                            // The six row colours are also copied into iColorSandRow1 through
                            // iColorSandRow6 on the control. As with effect 6, repeats write the
                            // same values. The fields are left alone unless some cell takes this
                            // branch.
                            this.iColorSandRow1[0] = this.m_settings[iKeyCount].iColorRow1[0];
                            this.iColorSandRow1[1] = this.m_settings[iKeyCount].iColorRow1[1];
                            this.iColorSandRow1[2] = this.m_settings[iKeyCount].iColorRow1[2];
                            this.iColorSandRow2[0] = this.m_settings[iKeyCount].iColorRow2[0];
                            this.iColorSandRow2[1] = this.m_settings[iKeyCount].iColorRow2[1];
                            this.iColorSandRow2[2] = this.m_settings[iKeyCount].iColorRow2[2];
                            this.iColorSandRow3[0] = this.m_settings[iKeyCount].iColorRow3[0];
                            this.iColorSandRow3[1] = this.m_settings[iKeyCount].iColorRow3[1];
                            this.iColorSandRow3[2] = this.m_settings[iKeyCount].iColorRow3[2];
                            this.iColorSandRow4[0] = this.m_settings[iKeyCount].iColorRow4[0];
                            this.iColorSandRow4[1] = this.m_settings[iKeyCount].iColorRow4[1];
                            this.iColorSandRow4[2] = this.m_settings[iKeyCount].iColorRow4[2];
                            this.iColorSandRow5[0] = this.m_settings[iKeyCount].iColorRow5[0];
                            this.iColorSandRow5[1] = this.m_settings[iKeyCount].iColorRow5[1];
                            this.iColorSandRow5[2] = this.m_settings[iKeyCount].iColorRow5[2];
                            this.iColorSandRow6[0] = this.m_settings[iKeyCount].iColorRow6[0];
                            this.iColorSandRow6[1] = this.m_settings[iKeyCount].iColorRow6[1];
                            this.iColorSandRow6[2] = this.m_settings[iKeyCount].iColorRow6[2];
                        }
                    }
                    else if (this.m_protocolInfo.groupMap.byteSelectEffect[k, m] == 0xfe)
                    {
                        // This branch runs only for a cell holding 0xfe when the group's effect
                        // number is not 0xfe, since the equality test above is checked first. It
                        // ignores iKeyCount and m_bCheckedKey and writes the same fixed values
                        // into every such cell.
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strIscheck = "0";
                        // The effect code is stored as the literal "999" and the flag as "0".
                        // Every group slot is reset to "0".
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strEffect = "999";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Static = "0";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Breath = "0";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Colorcycle = "0";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Wave = "0";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Ripple = "0";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Reactive = "0";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Starrynight = "0";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strGroup_Quicksand = "0";
                        // The base colour is set to 255, 0, 0. The same triple is written into the
                        // sky, star and all six row triples.
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColorR = "255";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColorG = "0";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColorB = "0";
                        // Pattern, pattern index, random and sky switch are left empty even though
                        // the colour triples are filled.
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Partern = "";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Partern_Index = "";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Random = "";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ON_OFF = "";
                        // The sky triple gets the same fixed 255, 0, 0 as the base colour.
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ColorR = "255";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ColorG = "0";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Sky_ColorB = "0";
                        // The star triple also gets 255, 0, 0.
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Star_ColorR = "255";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Star_ColorG = "0";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_Star_ColorB = "0";
                        // Each of the six row triples is set to 255, 0, 0.
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow1_ColorR = "255";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow1_ColorG = "0";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow1_ColorB = "0";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow2_ColorR = "255";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow2_ColorG = "0";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow2_ColorB = "0";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow3_ColorR = "255";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow3_ColorG = "0";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow3_ColorB = "0";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow4_ColorR = "255";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow4_ColorG = "0";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow4_ColorB = "0";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow5_ColorR = "255";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow5_ColorG = "0";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow5_ColorB = "0";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow6_ColorR = "255";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow6_ColorG = "0";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strColor_sandrow6_ColorB = "0";
                        // Speed and direction are both fixed at "1". This is the only branch that
                        // writes a direction without reading m_settings.
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strSpeed = "1";
                        this.m_customEffectInfo.customEffectSettings[(8 * k) + m].strDirection = "1";
                    }
                }
            }
            // Runs once after the whole grid is updated and writes the complete table, including
            // cells this call left alone. The profile number comes from MainPage's iProfileIndex,
            // not from iProfile. iProfile only feeds the INI writes made earlier in this method.
            XmlHelper.getInstance().WriteCustomEffectProfile(MainPage.getInstance().iProfileIndex, this.m_customEffectInfo);
        }
    }
}
