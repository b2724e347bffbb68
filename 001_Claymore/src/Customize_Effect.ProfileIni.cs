/*
 * Keeps the custom lighting effect editor's in-memory settings, list views and INI/XML profile
 * data in step. CEDefault builds a flat grid of COL rows by 8 slots if none exists, sets every
 * slot to effect 999 in both the INI profile and memory, and then saves the whole structure as XML
 * for the current profile index. clearLvitems removes the first lvEffect entry together with the
 * matching entries in several parallel lists, re-enables the item it came from, and hides the
 * editing canvases when nothing is left. The remaining helpers write gaming-preset markers to the
 * INI profile, close a gap in the INI list-view index entries, and turn the selected entry's
 * localized name into a numeric effect code.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Claymore
{
    public partial class Customize_Effect : UserControl
    {
        #region Public Member Functions
        /// <summary>
        /// Resets all key assignments to effect 999 and saves the profile. It can run before any
        /// data is loaded, because it creates the info object and the settings list when either is
        /// null.
        /// </summary>
        public void CEDefault()
        {
            if (m_customEffectInfo == null)
            {
                m_customEffectInfo = new CustomEffectInfo();
            }

            // The settings list is flat, so slot (i, j) lives at i * 8 + j; row 2, slot 3 is entry
            // 19. An existing list is reused as is and must already hold at least COL * 8 entries,
            // or the indexing below throws.
            if (m_customEffectInfo.customEffectSettings == null)
            {
                m_customEffectInfo.customEffectSettings = new List<CustomEffectSettings>();
                for (int i = 0; i < COL; i++)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        CustomEffectSettings setting = new CustomEffectSettings();
                        m_customEffectInfo.customEffectSettings.Add(setting);
                    }
                }
            }

            // reset every key assignment to no effect
            for (int i = 0; i < COL; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    // Only slots not already at 999 get an INI write. A null strEffect converts to
                    // 0 through Convert.ToInt32, so it is reset too, while a non-numeric one
                    // throws FormatException.
                    if (Convert.ToInt32(m_customEffectInfo.customEffectSettings[i * 8 + j].strEffect) != 999)
                    {
                        IniHelper.getInstance().setCEProfile("KeyAssignment-" + i.ToString() + "," + j.ToString(), "Effect", "999");
                        m_customEffectInfo.customEffectSettings[i * 8 + j].strEffect = "999";
                    }
                }
            }

            // The XML write comes after the loop so the saved profile holds the reset values.
            XmlHelper.getInstance().WriteCustomEffectProfile(MainPage.getInstance().iProfileIndex, m_customEffectInfo);
        }
        #endregion

        #region Private Member Functions
        /// <summary>
        /// Always deletes the first entry of lvEffect, whatever the user had selected, because the
        /// selection is forced to index 0 first; at least one entry must exist.
        /// </summary>
        private void clearLvitems()
        {
            lvEffect.SelectedIndex = 0;
            #region Clear RGB Controls
            // m_colorR, m_colorG, m_colorB, m_colorPicker, m_settings and customEffectIndexList
            // run parallel to the lvEffect items, so each is cleared or shortened at the same
            // index to keep positions aligned.
            m_colorR[lvEffect.SelectedIndex].setValue(0);
            m_colorG[lvEffect.SelectedIndex].setValue(0);
            m_colorB[lvEffect.SelectedIndex].setValue(0);
            #endregion

            #region Clear Custom Effect Group
            EmptyEffectArray(lvEffect.SelectedIndex);
            #endregion

            #region Clear Custom Effect List Items Data
            // These removals use SelectedIndex while the list view entry still exists and is
            // selected; removing the list item first would change the index these calls depend on.
            m_settings.RemoveAt(lvEffect.SelectedIndex);
            #endregion

            #region Clear ColorPicker
            m_colorPicker.RemoveAt(lvEffect.SelectedIndex);
            m_colorR.RemoveAt(lvEffect.SelectedIndex);
            m_colorG.RemoveAt(lvEffect.SelectedIndex);
            m_colorB.RemoveAt(lvEffect.SelectedIndex);
            #endregion

            #region Restore List View Items
            // enable previous item which it disabled previously
            for (int i = 0; i < lvAddEffect.Items.Count; i++)
            {
                ListViewItem item = (ListViewItem)lvAddEffect.Items[i];
                // Matching is by substring: the first lvAddEffect item whose text occurs in the
                // selected entry's text is re-enabled, so that effect can be added again. This
                // must run before the entry is removed, since it reads SelectedValue.
                if (lvEffect.SelectedValue.ToString().Contains(item.Content.ToString()))
                {
                    item.IsEnabled = true;
                    break;
                }
            }
            #endregion

            #region Update customEffectIndexList
            customEffectIndexList.RemoveAt(lvEffect.SelectedIndex);
            #endregion

            // remove current item
            lvEffect.Items.Remove(lvEffect.SelectedItem);

            #region Select list item & Update Lighting
            // If entries remain, the first one is reselected; if none remain, every effect canvas
            // is hidden because there is nothing left to edit.
            if (lvEffect.Items.Count > 0)
            {
                lvEffect.SelectedIndex = 0;
            }
            else
            {
                // if there is no effect item, hide all effect canvases
                Canvas_Static.Visibility = Visibility.Hidden;
                Canvas_Breathing.Visibility = Visibility.Hidden;
                Canvas_ColorCycle.Visibility = Visibility.Hidden;
                Canvas_Wave.Visibility = Visibility.Hidden;
                Canvas_Ripple.Visibility = Visibility.Hidden;
                Canvas_Reactive.Visibility = Visibility.Hidden;
                Canvas_StarryNight.Visibility = Visibility.Hidden;
                Canvas_Quicksand.Visibility = Visibility.Hidden;
            }
            #endregion
            // m_bDeleteEffect is true only while EmptyCheckBoxState runs and is cleared right
            // after, so it marks that call as part of a delete.
            m_bDeleteEffect = true;
            EmptyCheckBoxState();
            m_bDeleteEffect = false;
        }

        /// <summary>
        /// Updates one INI value per gaming preset under GamingPresets. For each preset a pending
        /// flag takes priority: it writes iKeyCount + 1 (iKeyCount 2 writes "3") and clears the
        /// flag, so the value is written once.
        /// </summary>
        private void GamePresetini(int iKeyCount)
        {
            if (m_bckAllflag)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckAll", (iKeyCount + 1).ToString());
                m_bckAllflag = false;
            }
            else if (!m_bckAllflag && !m_bckAllChecked)
            {
                // With no pending flag and the preset unchecked, "0" is written; with no flag but
                // the preset checked, the stored value is left as it is. The same pattern repeats
                // for each preset below.
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckAll", "0");
            }

            if (m_bckQWERflag)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckQWER", (iKeyCount + 1).ToString());
                m_bckQWERflag = false;
            }
            else if (!m_bckQWERflag && !m_bckQWERChecked)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckQWER", "0");
            }

            if (m_bckWASDflag)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckWASD", (iKeyCount + 1).ToString());
                m_bckWASDflag = false;
            }
            else if (!m_bckWASDflag && !m_bckWASDChecked)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckWASD", "0");
            }

            if (m_bckNumbersflag)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckNumbers", (iKeyCount + 1).ToString());
                m_bckNumbersflag = false;
            }
            else if (!m_bckNumbersflag && !m_bckNumbersChecked)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckNumbers", "0");
            }

            if (m_bckFnKeysflag)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckFnKeys", (iKeyCount + 1).ToString());
                m_bckFnKeysflag = false;
            }
            else if (!m_bckFnKeysflag && !m_bckFnKeysChecked)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckFnKeys", "0");
            }

            if (m_bckArrowKeysflag)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckArrowKeys", (iKeyCount + 1).ToString());
                m_bckArrowKeysflag = false;
            }
            else if (!m_bckArrowKeysflag && !m_bckArrowKeysChecked)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckArrowKeys", "0");
            }
        }

        /// <summary>
        /// Reads the effect id stored at List View entry Index(iIndex + 1), then moves every later
        /// entry down by one to close the gap. With iIndex 1 and a count of 3, Index2 takes
        /// Index3's value and Index3 takes Index4's.
        /// </summary>
        private void shiftIndex(int iIndex)
        {
            string[] strSettings = {"Group_Static", "Group_Breath", "Group_Colorcycle", "Group_Wave",
                    "Group_Ripple", "Group_Reactive", "Group_Starrynight", "Group_Quicksand" };
            string strValue;
            int index = 0;
            // If the stored count is null, Convert.ToInt32 gives 0, and the shift loop does not
            // run for any iIndex of 0 or more.
            var iListViewCount = Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Group Listview Count"));

            #region shift ini file
            // find out current index
            index = Convert.ToInt32(IniHelper.getInstance().getCEProfile("List View", "Index" + (iIndex + 1).ToString()));

            // re-order ini file
            for (var i = iIndex; i < iListViewCount; i++)
            {
                strValue = IniHelper.getInstance().getCEProfile("List View", "Index" + (i + 2).ToString());
                IniHelper.getInstance().setCEProfile("List View", "Index" + (i + 1).ToString(), strValue);
            }
            #endregion

            #region Find out Custom Effect
            // find out custom effect data
            for (var i = 0; i < 16; i++)
            {
                // Scans a 16 by 8 grid of the flat settings list (entry i * 8 + j), so the list
                // must hold at least 128 entries. For each slot whose effect equals the id read
                // above, iIndex takes the first non-zero group value in the order Static, Breath,
                // Colorcycle, Wave, Ripple, Reactive, Starrynight, Quicksand, and a later matching
                // slot overrides an earlier one.
                for (var j = 0; j < 8; j++)
                {
                    // find out custom effect data
                    if (index == Convert.ToInt32(m_customEffectInfo.customEffectSettings[i * 8 + j].strEffect))
                    {
                        // read the group setting of the custom effect
                        if (Convert.ToInt32(m_customEffectInfo.customEffectSettings[i * 8 + j].strGroup_Static) != 0)
                        {
                            iIndex = Convert.ToInt32(m_customEffectInfo.customEffectSettings[i * 8 + j].strGroup_Static);
                        }
                        else if (Convert.ToInt32(m_customEffectInfo.customEffectSettings[i * 8 + j].strGroup_Breath) != 0)
                        {
                            iIndex = Convert.ToInt32(m_customEffectInfo.customEffectSettings[i * 8 + j].strGroup_Breath);
                        }
                        else if (Convert.ToInt32(m_customEffectInfo.customEffectSettings[i * 8 + j].strGroup_Colorcycle) != 0)
                        {
                            iIndex = Convert.ToInt32(m_customEffectInfo.customEffectSettings[i * 8 + j].strGroup_Colorcycle);
                        }
                        else if (Convert.ToInt32(m_customEffectInfo.customEffectSettings[i * 8 + j].strGroup_Wave) != 0)
                        {
                            iIndex = Convert.ToInt32(m_customEffectInfo.customEffectSettings[i * 8 + j].strGroup_Wave);
                        }
                        else if (Convert.ToInt32(m_customEffectInfo.customEffectSettings[i * 8 + j].strGroup_Ripple) != 0)
                        {
                            iIndex = Convert.ToInt32(m_customEffectInfo.customEffectSettings[i * 8 + j].strGroup_Ripple);
                        }
                        else if (Convert.ToInt32(m_customEffectInfo.customEffectSettings[i * 8 + j].strGroup_Reactive) != 0)
                        {
                            iIndex = Convert.ToInt32(m_customEffectInfo.customEffectSettings[i * 8 + j].strGroup_Reactive);
                        }
                        else if (Convert.ToInt32(m_customEffectInfo.customEffectSettings[i * 8 + j].strGroup_Starrynight) != 0)
                        {
                            iIndex = Convert.ToInt32(m_customEffectInfo.customEffectSettings[i * 8 + j].strGroup_Starrynight);
                        }
                        else if (Convert.ToInt32(m_customEffectInfo.customEffectSettings[i * 8 + j].strGroup_Quicksand) != 0)
                        {
                            iIndex = Convert.ToInt32(m_customEffectInfo.customEffectSettings[i * 8 + j].strGroup_Quicksand);
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Maps the selected lvEffect entry to an effect code by checking whether its text contains
        /// each effect's name in the current UI language.
        /// </summary>
        private int m_Effect()
        {
            var effectStatic = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Static");
            var effectBreath = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Breathing");
            var effectColorCycle = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Color Cycle");
            var effectWave = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Wave");
            var effectRipple = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Ripple");
            var effectReactive = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Reactive");
            var effectStarryNight = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Starry Night");
            var effectQuicksand = MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Quicksand");
            var effectCode = 0;

            // The tests run in a fixed order and the first hit wins, so if one localized name
            // appears inside another entry's text, the earlier test decides. The codes do not
            // follow list order: Static is 0xB0, Reactive 3 and Wave 4, so an entry containing the
            // Wave text returns 4.
            if (lvEffect.SelectedValue.ToString().Contains(effectStatic))
            {
                effectCode = 0xB0;
            }
            else if (lvEffect.SelectedValue.ToString().Contains(effectBreath))
            {
                effectCode = 0x01;
            }
            else if (lvEffect.SelectedValue.ToString().Contains(effectColorCycle))
            {
                effectCode = 0x02;
            }
            else if (lvEffect.SelectedValue.ToString().Contains(effectWave))
            {
                effectCode = 0x04;
            }
            else if (lvEffect.SelectedValue.ToString().Contains(effectRipple))
            {
                effectCode = 0x05;
            }
            else if (lvEffect.SelectedValue.ToString().Contains(effectReactive))
            {
                effectCode = 0x03;
            }
            else if (lvEffect.SelectedValue.ToString().Contains(effectStarryNight))
            {
                effectCode = 0x06;
            }
            else if (lvEffect.SelectedValue.ToString().Contains(effectQuicksand))
            {
                effectCode = 0x07;
            }

            // 0 is returned when no name matches, since no branch assigns it.
            return effectCode;
        }

        #endregion
    }
}
