/*
 * Resets, fills and saves the per-key custom lighting settings of the custom effect page, and
 * removes effect entries from its list. Custom_Effect_iniXml makes sure m_customEffectInfo holds
 * COL*8 entries, one per key position addressed as 8 * i + j. It sets each entry to an unassigned
 * default and writes the list to the XML profile. inifunction_ckKey calls it first and records the
 * effect list in the INI profile. It then walks every effect item and copies that item's colors,
 * speed, brightness and pattern data into each key that selects it, rewriting the XML profile as
 * it goes. clearLvitems drops the first entry of lvEffect together with its slot in each list kept
 * parallel to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;

namespace PRIVALIO
{
    /// <summary>
    /// Interaction logic for Customize_Effect.xaml
    /// </summary>
    public partial class Customize_Effect : System.Windows.Controls.UserControl
    {
        #region Customize Effect
        /// <summary>
        /// Returns every one of the COL*8 key entries to the unassigned state and saves them to the
        /// XML profile at MainPage's current profile index. It creates the object and the list
        /// first when they are null. Values from any earlier save are overwritten, which is why
        /// inifunction_ckKey calls this first: keys that no effect item claims are then saved with
        /// these defaults.
        /// </summary>
        public void Custom_Effect_iniXml()
        {
            // Created on first use; an existing object and its list are reused, not replaced.
            if (m_customEffectInfo == null)
                m_customEffectInfo = new CustomEffectInfo();

            // The list is built only when missing. An existing list must already hold at least
            // COL*8 entries, because the reset loop below indexes up to 8 * (COL - 1) + 7 without
            // checking Count.
            if (m_customEffectInfo.customEffectSettings == null)
            {
                m_customEffectInfo.customEffectSettings = new List<CustomEffectSettings>();

                // Entries are appended in row order, eight per i, so entry k belongs to row k / 8
                // and column k % 8. For example, i = 2 and j = 3 land at index 19.
                for (int i = 0; i < COL; ++i)
                {
                    for (int j = 0; j < 8; ++j)
                    {
                        CustomEffectSettings customEffectSettings = new CustomEffectSettings();
                        m_customEffectInfo.customEffectSettings.Add(customEffectSettings);
                    }
                }
            }

            // Every entry gets the same defaults whether it was just created or already held
            // settings.
            for (int i = 0; i < COL; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    // An unchecked key is marked by "0" together with the effect number "999". The
                    // off branch of inifunction_ckKey writes the same pair.
                    m_customEffectInfo.customEffectSettings[8 * i + j].strIscheck = "0";
                    m_customEffectInfo.customEffectSettings[8 * i + j].strEffect = "999";
                    m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Static = "0";
                    m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Breath = "0";
                    m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Colorcycle = "0";
                    m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Wave = "0";

                    // Pattern fields carry data only for the wave effect, so they start as empty
                    // strings here, unlike the numeric fields around them, which start at "0".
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

                    // Both color levels start at black (0,0,0), and the pattern index starts at 0.
                    m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1R = "0";
                    m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1G = "0";
                    m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1B = "0";
                    m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2R = "0";
                    m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2G = "0";
                    m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2B = "0";
                    m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Partern_Index = "0";

                    // Motion and brightness fields all start at "0". The static, breathing and
                    // color cycle branches of inifunction_ckKey overwrite all of them, but the
                    // wave branch leaves strThickness as it stood.
                    m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Random = "0";
                    m_customEffectInfo.customEffectSettings[8 * i + j].strSpeed = "0";
                    m_customEffectInfo.customEffectSettings[8 * i + j].strDirection = "0";
                    m_customEffectInfo.customEffectSettings[8 * i + j].strLightness = "0";
                    m_customEffectInfo.customEffectSettings[8 * i + j].strThickness = "0";
                    m_customEffectInfo.customEffectSettings[8 * i + j].strSingleDouble = "0";

                    // This call sits inside the inner loop, so the whole profile is written after
                    // each entry is reset. The last of the COL*8 writes holds the fully reset
                    // list.
                    XmlHelper.getInstance().WriteCustomEffectProfile(MainPage.getInstance().iProfileIndex, m_customEffectInfo);
                }
            }
        }

        /// <summary>
        /// Saves the custom effect layout for profile iProfile. The INI side gets a profile header
        /// and the ordered list of effect numbers; the XML side gets one settings entry per key.
        /// Effect items 0 through iKeyCount inclusive are processed, so iKeyCount = 2 handles three
        /// items. Every array indexed by Item must therefore hold at least iKeyCount + 1 rows. The
        /// INI writes use iProfile, while the XML writes go to MainPage's iProfileIndex.
        /// </summary>
        private void inifunction_ckKey(int iProfile, int iKeyCount)
        {
            // Resetting first means that any key no branch below writes is saved with the
            // unassigned defaults, not with values left from an earlier save.
            Custom_Effect_iniXml();

            if (m_customEffectInfo == null)
                m_customEffectInfo = new CustomEffectInfo();

            if (m_customEffectInfo.customEffectSettings == null)
            {
                m_customEffectInfo.customEffectSettings = new List<CustomEffectSettings>();

                for (int i = 0; i < COL; ++i)
                {
                    for (int j = 0; j < 8; ++j)
                    {
                        CustomEffectSettings customEffectSettings = new CustomEffectSettings();
                        m_customEffectInfo.customEffectSettings.Add(customEffectSettings);
                    }
                }
            }

            //Ini Profile Name= Profile X
            IniHelper.getInstance().setCEProfileIndex(iProfile + 1);

            // INI profiles are numbered from 1, so iProfile 0 is written as "Profile 1" and
            // selected with index 1 on the line above.
            IniHelper.getInstance().setCEProfile("Profile", "Name", "Profile " + (iProfile + 1).ToString());
            // Flags the profile as a customize-effect profile and not the default one.
            IniHelper.getInstance().setCEProfile("Profile", "Customize Effect", "1");
            // The group count equals the number of IndexN keys written just below.
            IniHelper.getInstance().setCEProfile("Profile", "Group Listview Count", lvEffect.Items.Count.ToString());
            IniHelper.getInstance().setCEProfile("Profile", "Default", "0");

            // Writes one key per list entry, in list order and numbered from 1, each holding that
            // entry's effect number. With a static entry followed by a wave entry this writes
            // Index1=0 and Index2=4.
            for (int i = 0; i < lvEffect.Items.Count; i++)
                IniHelper.getInstance().setCEProfile("List View", "Index" + (i + 1).ToString(), iEffect_Number[i].ToString());

            //This for function Add Effect 

            for (int Item = 0; Item <= iKeyCount; ++Item)
            {

                // Every key is tested against every item. A key matched by several items ends with
                // the values of the last item whose branch writes to it, that is, the one with the
                // highest Item index.
                for (int i = 0; i < COL; i++)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        // A key is taken when its selected effect equals this item's effect
                        // number, or when it holds 8, which satisfies the test for every item. A
                        // match by itself only sets strIscheck to "1". The effect fields are
                        // written only when m_bCheckedKey also marks the key for this item, or
                        // when the off branch applies. Otherwise the key keeps the reset values or
                        // those of an earlier item.
                        if (m_protocolInfo.groupMap.byteSelectEffect[i, j] == iEffect_Number[Item] || m_protocolInfo.groupMap.byteSelectEffect[i, j] == 8)
                        {
                            m_customEffectInfo.customEffectSettings[8 * i + j].strIscheck = "1";

                            //ini Effect
                            if (iEffect_Number[Item] == 0 && m_bCheckedKey[Item, i, j] == true)//Static
                            {
                                // Static keeps only the two color levels and the brightness. Its
                                // group number goes into strGroup_Static, and the other three
                                // group fields are zeroed.
                                m_customEffectInfo.customEffectSettings[8 * i + j].strEffect = "0";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Static = iEffect_Group[Item].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Breath = "0";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Colorcycle = "0";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Wave = "0";

                                // Static uses no wave pattern, so all pattern slots are blanked.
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

                                // Colors come from this item's row of the two level arrays,
                                // indexed by RGB. Each level is written as three decimal strings.
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1R = iCEColorLevel1[Item, (int)RGB.R].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1G = iCEColorLevel1[Item, (int)RGB.G].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1B = iCEColorLevel1[Item, (int)RGB.B].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2R = iCEColorLevel2[Item, (int)RGB.R].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2G = iCEColorLevel2[Item, (int)RGB.G].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2B = iCEColorLevel2[Item, (int)RGB.B].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Partern_Index = "";

                                // Fields that static does not use are blanked to "" rather than
                                // set to "0"; only brightness is carried from m_settings.
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Random = "";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strSpeed = "";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strDirection = "";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strLightness = m_settings[Item].byteBrightness.ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strThickness = "";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strSingleDouble = "";
                            }
                            else if (iEffect_Number[Item] == 1 && m_bCheckedKey[Item, i, j] == true)//Breathing
                            {
                                // strEffect takes the item's effect number, here 1, and the group
                                // goes to strGroup_Breath.
                                m_customEffectInfo.customEffectSettings[8 * i + j].strEffect = iEffect_Number[Item].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Static = "0";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Breath = iEffect_Group[Item].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Colorcycle = "0";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Wave = "0";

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

                                // Breathing saves the same two color levels as static.
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1R = iCEColorLevel1[Item, (int)RGB.R].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1G = iCEColorLevel1[Item, (int)RGB.G].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1B = iCEColorLevel1[Item, (int)RGB.B].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2R = iCEColorLevel2[Item, (int)RGB.R].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2G = iCEColorLevel2[Item, (int)RGB.G].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2B = iCEColorLevel2[Item, (int)RGB.B].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Partern_Index = "";

                                // On top of the colors and brightness that static saves, breathing
                                // adds the random type, the speed and the single/double setting.
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Random = m_settings[Item].iTypeRandom.ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strSpeed = m_settings[Item].iSpeed.ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strDirection = "";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strLightness = m_settings[Item].byteBrightness.ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strThickness = "";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strSingleDouble = m_settings[Item].byteSingleDouble.ToString();
                            }
                            else if (iEffect_Number[Item] == 2 && m_bCheckedKey[Item, i, j] == true)//Colorcycle
                            {
                                // Color cycle stores its group in strGroup_Colorcycle and zeroes
                                // the other three groups.
                                m_customEffectInfo.customEffectSettings[8 * i + j].strEffect = iEffect_Number[Item].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Static = "0";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Breath = "0";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Colorcycle = iEffect_Group[Item].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Wave = "0";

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

                                // Color cycle also saves the item's two color levels.
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1R = iCEColorLevel1[Item, (int)RGB.R].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1G = iCEColorLevel1[Item, (int)RGB.G].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1B = iCEColorLevel1[Item, (int)RGB.B].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2R = iCEColorLevel2[Item, (int)RGB.R].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2G = iCEColorLevel2[Item, (int)RGB.G].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2B = iCEColorLevel2[Item, (int)RGB.B].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Partern_Index = "";

                                // Unlike breathing, color cycle leaves the random field empty
                                // while keeping speed, brightness and single/double.
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Random = "";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strSpeed = m_settings[Item].iSpeed.ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strDirection = "";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strLightness = m_settings[Item].byteBrightness.ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strThickness = "";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strSingleDouble = m_settings[Item].byteSingleDouble.ToString();
                            }
                            else if (iEffect_Number[Item] == 4 && m_bCheckedKey[Item, i, j] == true)//Wave
                            {
                                // Wave stores a five-slot color pattern in place of color levels,
                                // and its group goes to strGroup_Wave.
                                m_customEffectInfo.customEffectSettings[8 * i + j].strEffect = iEffect_Number[Item].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Static = "0";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Breath = "0";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Colorcycle = "0";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Wave = iEffect_Group[Item].ToString();

                                // The model number, the color count and, further down, the pattern
                                // index come from single fields, not from per-item arrays. Every
                                // wave item saved in one call therefore gets the same three
                                // values.
                                m_customEffectInfo.customEffectSettings[8 * i + j].strPattern_Model_No = iSelectedCombobox.ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strPattern_Color_Count = iPatternCanvasCount_Wave.ToString();
                                // Each of the five slots pairs a location from this item's
                                // effectModeData with an RGB color from its SeparateColor table,
                                // both indexed by group.color01 to color05. All five slots are
                                // written whatever the color count is.
                                m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_Color_Proporty = m_protocolInfo.groupMap.effectModeData[Item].byteSeparateLocation[(int)group.color01].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorR = m_settings[Item].SeparateColor[(int)group.color01, (int)RGB.R].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorG = m_settings[Item].SeparateColor[(int)group.color01, (int)RGB.G].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strPattern01_ColorB = m_settings[Item].SeparateColor[(int)group.color01, (int)RGB.B].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_Color_Proporty = m_protocolInfo.groupMap.effectModeData[Item].byteSeparateLocation[(int)group.color02].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorR = m_settings[Item].SeparateColor[(int)group.color02, (int)RGB.R].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorG = m_settings[Item].SeparateColor[(int)group.color02, (int)RGB.G].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strPattern02_ColorB = m_settings[Item].SeparateColor[(int)group.color02, (int)RGB.B].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_Color_Proporty = m_protocolInfo.groupMap.effectModeData[Item].byteSeparateLocation[(int)group.color03].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorR = m_settings[Item].SeparateColor[(int)group.color03, (int)RGB.R].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorG = m_settings[Item].SeparateColor[(int)group.color03, (int)RGB.G].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strPattern03_ColorB = m_settings[Item].SeparateColor[(int)group.color03, (int)RGB.B].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_Color_Proporty = m_protocolInfo.groupMap.effectModeData[Item].byteSeparateLocation[(int)group.color04].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorR = m_settings[Item].SeparateColor[(int)group.color04, (int)RGB.R].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorG = m_settings[Item].SeparateColor[(int)group.color04, (int)RGB.G].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strPattern04_ColorB = m_settings[Item].SeparateColor[(int)group.color04, (int)RGB.B].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_Color_Proporty = m_protocolInfo.groupMap.effectModeData[Item].byteSeparateLocation[(int)group.color05].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorR = m_settings[Item].SeparateColor[(int)group.color05, (int)RGB.R].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorG = m_settings[Item].SeparateColor[(int)group.color05, (int)RGB.G].ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strPattern05_ColorB = m_settings[Item].SeparateColor[(int)group.color05, (int)RGB.B].ToString();

                                // Wave does not use color levels, so they are blanked.
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1R = "";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1G = "";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1B = "";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2R = "";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2G = "";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2B = "";
                                // The pattern index is set only for wave; the other effect
                                // branches blank it.
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Partern_Index = iColorPatternIndex.ToString();

                                // Wave is the only branch here that saves a direction.
                                // strSingleDouble is blanked, and strThickness is not assigned, so
                                // it keeps whatever the key held before this item.
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Random = m_settings[Item].iTypeRandom.ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strSpeed = m_settings[Item].iSpeed.ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strDirection = m_settings[Item].byteDirection.ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strLightness = m_settings[Item].byteBrightness.ToString();
                                m_customEffectInfo.customEffectSettings[8 * i + j].strSingleDouble = "";
                            }
                            else if (m_protocolInfo.groupMap.byteSelectEffect[i, j] == (byte)select.off)
                            {
                                // Reached only when the key matched the test above, no effect
                                // branch applied, and the key's selection equals select.off; this
                                // branch does not consult m_bCheckedKey. The key is unchecked
                                // again and marked "999", undoing the "1" set just above.
                                m_customEffectInfo.customEffectSettings[8 * i + j].strIscheck = "0";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strEffect = "999";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Static = "0";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Breath = "0";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Colorcycle = "0";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strGroup_Wave = "0";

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

                                // Both color levels are stored as red (255,0,0) here, whereas the
                                // reset in Custom_Effect_iniXml writes black.
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1R = "255";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1G = "0";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel1B = "0";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2R = "255";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2G = "0";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColorLevel2B = "0";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Partern_Index = "";

                                m_customEffectInfo.customEffectSettings[8 * i + j].strColor_Random = "";
                                // Fixed values of speed 1, direction 1 and lightness 2 are saved
                                // for an off key, in place of the "0" used by the reset.
                                m_customEffectInfo.customEffectSettings[8 * i + j].strSpeed = "1";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strDirection = "1";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strLightness = "2";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strThickness = "";
                                m_customEffectInfo.customEffectSettings[8 * i + j].strSingleDouble = "0";
                            }
                        }
                    }

                    // Runs once per row i for each item, after that row's eight keys are updated.
                    // The XML profile is rewritten COL times per processed item, and the last
                    // write holds every key.
                    XmlHelper.getInstance().WriteCustomEffectProfile(MainPage.getInstance().iProfileIndex, m_customEffectInfo);

                }
            }
        }

        /// <summary>
        /// Removes the first entry of lvEffect together with its slot in m_settings, m_colorPicker,
        /// m_colorR, m_colorG, m_colorB and customEffectIndexList, which are kept parallel to the
        /// list's items by position. Each of these is read or removed at index 0 without a check,
        /// so every one must hold an entry there. Only one entry is removed per call.
        /// </summary>
        private void clearLvitems()
        {
            // Every step below reads SelectedIndex, so it has to stay at 0 until
            // lvEffect.Items.Remove runs.
            lvEffect.SelectedIndex = 0;
            // The color controls are zeroed before their entries are removed, because after
            // RemoveAt index 0 points at the next entry's controls.
            m_colorR[lvEffect.SelectedIndex].setValue(0);
            m_colorG[lvEffect.SelectedIndex].setValue(0);
            m_colorB[lvEffect.SelectedIndex].setValue(0);

            // EmptyEffectArray gets the index while the entry still exists, before any parallel
            // list shifts.
            EmptyEffectArray(lvEffect.SelectedIndex);

            // The five lists drop position 0 together so their remaining items stay aligned with
            // lvEffect, whose own entry is removed only after the lookup below.
            m_settings.RemoveAt(lvEffect.SelectedIndex);
            m_colorPicker.RemoveAt(lvEffect.SelectedIndex);
            m_colorR.RemoveAt(lvEffect.SelectedIndex);
            m_colorG.RemoveAt(lvEffect.SelectedIndex);
            m_colorB.RemoveAt(lvEffect.SelectedIndex);

            //recover Add Effect Items
            for (int i = 0; i < lvAddEffect.Items.Count; i++)
            {
                // Re-enables the add-effect entry that matches the entry being deleted, making it
                // selectable again in lvAddEffect.
                System.Windows.Controls.ListViewItem v = (System.Windows.Controls.ListViewItem)lvAddEffect.Items[i];
                // This is a substring test against the selected value's text; for example, content
                // "Wave" matches any selected value whose text contains "Wave". Only the first
                // match in list order is enabled, because of the break.
                if (lvEffect.SelectedValue.ToString().Contains(v.Content.ToString()))
                {
                    v.IsEnabled = true;
                    break;
                }
            }

            // customEffectIndexList still drops index 0 here. The lvEffect item goes last because
            // the lookup above needs the SelectedValue of the entry being deleted.
            customEffectIndexList.RemoveAt(lvEffect.SelectedIndex);
            lvEffect.Items.Remove(lvEffect.SelectedItem);

            // If entries remain, the new first entry is selected.
            if (lvEffect.Items.Count > 0)
                lvEffect.SelectedIndex = 0;
            else
            {
                // With no entries left, all four effect canvases are hidden, since no effect
                // remains to edit.
                Canvas_Static.Visibility = Visibility.Hidden;
                Canvas_Breathing.Visibility = Visibility.Hidden;
                Canvas_ColorCycle.Visibility = Visibility.Hidden;
                Canvas_Wave.Visibility = Visibility.Hidden;
            }

            // The flag is raised only for the duration of EmptyCheckBoxState. Code that reads
            // m_bDeleteEffect during that call sees a deletion in progress, and the flag is false
            // again afterwards.
            m_bDeleteEffect = true;
            EmptyCheckBoxState();
            m_bDeleteEffect = false;

        }
        #endregion
    }
}
