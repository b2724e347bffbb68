/*
 * Handles the effect-list editor of the custom lighting page: the selection handler for two list
 * views, the button click handler and the per-row dots handler. lvAddEffect is a pop-up picker of
 * effect types, and lvEffect holds the effects chosen so far. The flag m_bDotSetEffect decides
 * whether a pick from the picker appends a new row (true) or replaces the selected row (false,
 * which OnClick_Dots sets). m_settings, customEffectIndexList and the colour lists m_colorPicker,
 * m_colorR, m_colorG and m_colorB are kept index-aligned with lvEffect rows, and Delete removes
 * the same index from each. Selecting an lvEffect row shows that effect's panel, fills its
 * controls and records its effect id. Save runs every row through that selection path to build the
 * protocol data, writes profile values and then starts a background thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;

namespace PRIVALIO
{
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Serves both lists, telling them apart by sender. A pick in lvAddEffect adds or replaces
        /// a row and then selects it in lvEffect. That selection re-enters this method through the
        /// lvEffect branch, which loads the panel for the effect. Any exception is only logged, so
        /// a failure part-way leaves the controls as far as they got.
        /// </summary>
        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Holds the replaced row's index so it can be selected again after the picker
                // closes.
                int iPrevIndex = 0;
                Lighting.getInstance().m_bColorPicker = true;
                if (sender == lvAddEffect)
                {
                    if (lvAddEffect.Items.Count <= 0)
                        return;

                    if (lvAddEffect.SelectedIndex < 0)
                        return;

                    // Turns the picker index into the protocol effect number. Index 3 becomes 4,
                    // which matches effect id 4 set for Wave in the lvEffect branch, and every
                    // other index passes through unchanged.
                    ProtocolDefine.iEffect = lvAddEffect.SelectedIndex;
                    if (ProtocolDefine.iEffect == 0)//static
                        ProtocolDefine.iEffect = 0;
                    else if (ProtocolDefine.iEffect == 3) //wave
                        ProtocolDefine.iEffect = ProtocolDefine.iEffect + 1;

                    Setting setting = new Setting();

                    // Counts the rows there will be before this pick is added. In append mode the
                    // existing rows count, and in replace mode one fewer. For example, 4 existing
                    // rows in append mode give 4, which disables Add because the new row makes 5.
                    int iItemCount = 0;
                    if (m_bDotSetEffect)
                        iItemCount = lvEffect.Items.Count;
                    else
                        iItemCount = lvEffect.Items.Count - 1;

                    if (iItemCount >= 4)
                        btnAdd.IsEnabled = false;
                    else
                        btnAdd.IsEnabled = true;

                    ListViewItem item;
                    string strGroupName;

                    if (m_bDotSetEffect)
                    {
                        // Append mode grows customEffectIndexList and m_settings together with the
                        // new lvEffect row, so index i in each list refers to the same row.
                        customEffectIndexList.Add(lvAddEffect.SelectedIndex);
                        
                        item = new ListViewItem();
                        item.Content = EFFECT[lvAddEffect.SelectedIndex];
                        lvEffect.Items.Add(item);
                        m_settings.Add(setting);
                        strGroupName = lvAddEffect.SelectedValue.ToString();
                        
                        AddColorPicker(lvAddEffect, 0);
                    }
                    else
                    {
                        // Replace mode: customEffectIndexList stores the picker index each row was
                        // created from. The old picker entry is re-enabled because that effect is
                        // no longer in use.
                        int index = customEffectIndexList[lvEffect.SelectedIndex];
                        int iLvEffectIndex = lvEffect.SelectedIndex;
                        iPrevIndex = iLvEffectIndex;

                        ListViewItem previtem = (ListViewItem)lvAddEffect.Items[index];
                        previtem.IsEnabled = true;

                        customEffectIndexList[lvEffect.SelectedIndex] = lvEffect.SelectedIndex;
                        lvEffect.Items[lvEffect.SelectedIndex] = EFFECT[lvAddEffect.SelectedIndex];

                        AddColorPicker(lvAddEffect, iLvEffectIndex);
                        // Records the new picker index for the replaced row so a later replace or
                        // delete re-enables the right entry.
                        customEffectIndexList[iLvEffectIndex] = lvAddEffect.SelectedIndex;
                    }

                    ListViewItem item_onLoad = (ListViewItem)lvAddEffect.Items[lvAddEffect.SelectedIndex];
                    // Disables the picked entry unless its text contains the localized "Static",
                    // so only Static can be added more than once.
                    if (!lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Static")))
                    {
                        item_onLoad.IsEnabled = false;
                    }

                    string strEffect = lvAddEffect.SelectedValue.ToString();
                    // Deselecting lets the same entry be picked again later. It also raises the -1
                    // selection that the guard above stops.
                    item_onLoad.IsSelected = false;
                    lvAddEffect.Visibility = System.Windows.Visibility.Hidden;
                    lvEffect.Visibility = System.Windows.Visibility.Visible;


                    // Setting SelectedIndex raises SelectionChanged for lvEffect when the index
                    // changes, so the lvEffect branch below loads the panel for the new or
                    // replaced row.
                    if (m_bDotSetEffect)
                        lvEffect.SelectedIndex = (lvEffect.Items.Count - 1);
                    else if (!m_bDotSetEffect)
                        lvEffect.SelectedIndex = iPrevIndex;

                    // A new Static row starts at full brightness and pure red (255, 0, 0). The HSL
                    // sliders are synced from that RGB.
                    if (strEffect.Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Static")))
                    {  
                        RBtnStaticBrightness_100.IsChecked = true;

                        ucColorR_Static.setValue(Byte.MaxValue);
                        ucColorG_Static.setValue(0);
                        ucColorB_Static.setValue(0);

                        SetHSLParamsFromRGB(Convert.ToInt32(Byte.MaxValue), Convert.ToInt32(0), Convert.ToInt32(0));
                    }
                    
                    // Wave defaults: full brightness, medium speed, single colour, rightward, and
                    // colour pattern entry 3.
                    if (strEffect.Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Wave")))
                    {
                        RBtnWaveBrightness_100.IsChecked = true;
                        RbtnSpeedMedium_Wave.IsChecked = true;
                        RbtnSingle_Wave.IsChecked = true;
                        RbtnDiractionRight_Wave.IsChecked = true;
                        cbColorPattern_Wave.SelectedIndex = 3;
                    }
                    else if (strEffect.Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Breathing")))
                    {
                    
                        RbtnSingle_Breathing.IsChecked = true;
                        RBtnBreathingBrightness_100.IsChecked = true;
                        RbtnSpeedMedium_DURATION_Breathing.IsChecked = true;

                        // The swatches show blue for single and red plus magenta for double. The
                        // row's stored colour and single breathing colour are both set to (0, 0,
                        // 255).
                        RbtnSingleColor_Breathing.Background = new SolidColorBrush(Color.FromRgb(Byte.MinValue, Byte.MinValue, Byte.MaxValue));
                        RbtnDoubleColor01_Breathing.Background = new SolidColorBrush(Color.FromRgb(Byte.MaxValue, Byte.MinValue, Byte.MinValue));
                        RbtnDoubleColor02_Breathing.Background = new SolidColorBrush(Color.FromRgb(Byte.MaxValue, Byte.MinValue, Byte.MaxValue));

                        m_settings[lvEffect.SelectedIndex].iColor[0] = 0;
                        m_settings[lvEffect.SelectedIndex].iColor[1] = 0;
                        m_settings[lvEffect.SelectedIndex].iColor[2] = 255;

                        ucColorR_Breathing.setValue(0);
                        ucColorG_Breathing.setValue(0);
                        ucColorB_Breathing.setValue(255);

                        m_settings[lvEffect.SelectedIndex].BreathingColor_Single[0] = 0;
                        m_settings[lvEffect.SelectedIndex].BreathingColor_Single[1] = 0;
                        m_settings[lvEffect.SelectedIndex].BreathingColor_Single[2] = 255;
                            
                        // Checking Double and then Single makes Single change from unchecked to
                        // checked, so its Checked event fires even if it was checked before.
                        RbtnDouble_Breathing.IsChecked = true;
                        RbtnSingle_Breathing.IsChecked = true;
                    }
                    else if (strEffect.Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Color Cycle")))
                    { 
                        RBtnColorCycleBrightness_100.IsChecked = true;
                        rbSpeed_Normal_ColorCycle.IsChecked = true;
                    }

                    btnSave.IsEnabled = true;
                }
                else if (sender == lvEffect)
                {
                    if (lvEffect.Items.Count <= 0)
                        return;

                    if (lvEffect.SelectedItem == null)
                        return;

                    btnSave.IsEnabled = true;

                    // Counts each row selection in iKeyCheckCount after running the key check.
                    ckKeyCheck();
                    iKeyCheckCount++;

                    // After a replace, the row's stored colour is reset: blue (0, 0, 255) for
                    // Breathing and red (255, 0, 0) for any other effect. The flag then returns to
                    // append mode so the next Add appends.
                    if (!m_bDotSetEffect)
                    {
                        if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Breathing")))
                        {
                            m_settings[lvEffect.SelectedIndex].iColor[0] = 0;
                            m_settings[lvEffect.SelectedIndex].iColor[1] = 0;
                            m_settings[lvEffect.SelectedIndex].iColor[2] = 255;

                            ucColorR_Breathing.setValue(0);
                            ucColorG_Breathing.setValue(0);
                            ucColorB_Breathing.setValue(255);
                         
                            m_settings[lvEffect.SelectedIndex].BreathingColor_Single[0] = 0;
                            m_settings[lvEffect.SelectedIndex].BreathingColor_Single[1] = 0;
                            m_settings[lvEffect.SelectedIndex].BreathingColor_Single[2] = 255;
                        }
                        else
                        {
                            m_settings[lvEffect.SelectedIndex].iColor[0] = 255;
                            m_settings[lvEffect.SelectedIndex].iColor[1] = 0;
                            m_settings[lvEffect.SelectedIndex].iColor[2] = 0;
                        }
                        m_bDotSetEffect = true;
                    }

                    // The effect type is found by matching localized names as substrings, tested
                    // in the order Static, Breathing, Color Cycle, Wave. The first match wins.
                    if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Static")))
                    {
                        GradientSlider();
                        // m_iEffectId keeps one effect number per row: 0 Static, 1 Breathing, 2
                        // Color Cycle, 4 Wave.
                        m_iEffectId[lvEffect.SelectedIndex] = 0;
                        ShowEffect(0);

                        // While a profile is loading, the loaded brightness goes into the row.
                        // Convert.ToByte throws when iBrightness is outside 0 to 255, and the
                        // outer catch takes that.
                        if (m_bLoadStatic)
                        {
                            m_settings[lvEffect.SelectedIndex].byteBrightness = Convert.ToByte(iBrightness);
                        }

                        m_bStaticColor = false;
                        LoadSettings(0);
                        SetHSLParamsFromRGB(Convert.ToInt32(m_settings[lvEffect.SelectedIndex].iColor[0]), Convert.ToInt32(m_settings[lvEffect.SelectedIndex].iColor[1]), Convert.ToInt32(m_settings[lvEffect.SelectedIndex].iColor[2]));
                    }
                    else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Breathing")))
                    {
                        GradientSlider();
                        m_iEffectId[lvEffect.SelectedIndex] = 1;
                        ShowEffect(1);

                        if (m_bLoadBreathing)
                        {
                            // Restores single or double mode from the loaded value. Values other
                            // than 0 and 1 leave the radio buttons unchanged.
                            if (iSingleDouble == 0)
                                RbtnSingle_Breathing.IsChecked = true;
                            else if (iSingleDouble == 1)
                                RbtnDouble_Breathing.IsChecked = true;

                            m_settings[lvEffect.SelectedIndex].byteBrightness = Convert.ToByte(iBrightness);
                            // Loaded settings are read as a flat array indexed 8 * load_i +
                            // load_j. For example, load_i 1 and load_j 2 read entry 10. The speed
                            // text must parse to 0 to 255, or Convert.ToByte throws into the
                            // catch.
                            m_settings[lvEffect.SelectedIndex].iSpeed = Convert.ToByte(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strSpeed);
                          
                        }

                        LoadSettings(1);
                        SetHSLParamsFromRGB(Convert.ToInt32(m_settings[lvEffect.SelectedIndex].iColor[0]), Convert.ToInt32(m_settings[lvEffect.SelectedIndex].iColor[1]), Convert.ToInt32(m_settings[lvEffect.SelectedIndex].iColor[2]));
                    }
                    else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Color Cycle")))
                    {
                        GradientSlider();
                        m_iEffectId[lvEffect.SelectedIndex] = 2;
                        ShowEffect(2);

                        if (m_bLoadColorCycle)
                        {
                            m_settings[lvEffect.SelectedIndex].byteBrightness = Convert.ToByte(iBrightness);
                            m_settings[lvEffect.SelectedIndex].iSpeed = Convert.ToByte(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strSpeed);
                        }

                        LoadSettings(2);
                    }
                    else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Wave")))
                    {
                        // An all-zero Wave colour is replaced by red before the panel is shown, so
                        // Wave never starts black.
                        if (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0)
                        {
                            ucColorR_Wave.setValue(255);
                            ucColorG_Wave.setValue(0);
                            ucColorB_Wave.setValue(0);
                        }

                        GradientSlider();
                        m_iEffectId[lvEffect.SelectedIndex] = 4;
                        ShowEffect(4);

                        if (m_bLoadWave)
                        {
                            // iRandom 0 selects single colour, and any other value selects random.
                            if (iRandom == 0)
                                RbtnSingle_Wave.IsChecked = true;
                            else
                                RbtnRandom_Wave.IsChecked = true;

                            ColorPattern_LoadProfile(iColorPatternRbtnCount, iColorPatternIndex);

                            m_settings[lvEffect.SelectedIndex].iSpeed = iSpeed_Wave;
                            m_settings[lvEffect.SelectedIndex].byteDirection = Convert.ToByte(iDirection);
                            m_settings[lvEffect.SelectedIndex].byteBrightness = Convert.ToByte(iBrightness);

                        }

                        LoadSettings(4);
                        SetHSLParamsFromRGB(Convert.ToInt32(m_settings[lvEffect.SelectedIndex].iColor[0]), Convert.ToInt32(m_settings[lvEffect.SelectedIndex].iColor[1]), Convert.ToInt32(m_settings[lvEffect.SelectedIndex].iColor[2]));
                    }

                    // Copies the row's settings into the effect array only when a row is still
                    // selected.
                    if (lvEffect.SelectedIndex > -1)
                        SetEffectArray();
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[PRIVALIO][Customize_Effect][OnSelectionChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Handles Back, Add, Delete and Save. On a Save failure the catch restores the busy
        /// indicator and buttons that Save had disabled.
        /// </summary>
        private void OnClick(object sender, System.EventArgs e)
        {
            try
            {
                if (sender == btnBack)
                {
                    // Back stops the running custom effect and replaces the group data with
                    // EFFECT_SIZE fresh entries. It then sends copy-data message 28681 with "0" to
                    // the agent.
                    MainPage.getInstance().StopCustomEffect();
                    m_protocolInfo.groupMap.effectModeData = new EffectModeData[EFFECT_SIZE];

                    for (int i = 0; i < EFFECT_SIZE; i++)
                        m_protocolInfo.groupMap.effectModeData[i] = new EffectModeData();

                    SendDataToAgent.getInstance().SendCopyData(28681, "0");

                    btnAdd.IsEnabled = true;
                }
                else if (sender == btnAdd)
                {
                    // Add is disabled once there are more than 5 rows. Otherwise it is enabled.
                    if (lvEffect.Items.Count > 5)
                        btnAdd.IsEnabled = false;
                    else
                        btnAdd.IsEnabled = true;

                    // The picker opens at a fixed spot below the list, and lvEffect is hidden
                    // while it shows. The mode flag is not changed here, so the picker appends
                    // only if m_bDotSetEffect is already true.
                    Canvas.SetLeft(lvAddEffect, 25);
                    Canvas.SetTop(lvAddEffect, 384);

                    lvEffect.Visibility = System.Windows.Visibility.Hidden;
                    lvAddEffect.Visibility = System.Windows.Visibility.Visible;

                }
                else if (sender == btnDelete)
                {
                    // Delete marks m_bMultiSaveflag true before updating the Add button.
                    m_bMultiSaveflag = true;

                    if (lvEffect.Items.Count > 5)
                        btnAdd.IsEnabled = false;
                    else
                        btnAdd.IsEnabled = true;

                    if (lvEffect.SelectedIndex > -1)
                    {
                        // The selected row's colour controls are zeroed before the row is removed.
                        // All index-aligned lists lose the same index while SelectedIndex still
                        // points at the row.
                        m_colorR[lvEffect.SelectedIndex].setValue(0);
                        m_colorG[lvEffect.SelectedIndex].setValue(0);
                        m_colorB[lvEffect.SelectedIndex].setValue(0);

                        EmptyEffectArray(lvEffect.SelectedIndex);
                        m_settings.RemoveAt(lvEffect.SelectedIndex);

                        m_colorPicker.RemoveAt(lvEffect.SelectedIndex);
                        m_colorR.RemoveAt(lvEffect.SelectedIndex);
                        m_colorG.RemoveAt(lvEffect.SelectedIndex);
                        m_colorB.RemoveAt(lvEffect.SelectedIndex);

                        // Re-enables the first picker entry whose text is contained in the deleted
                        // row's text, so that effect can be added again.
                        for (int i = 0; i < lvAddEffect.Items.Count; i++)
                        {
                            ListViewItem item = (ListViewItem)lvAddEffect.Items[i];
                            if (lvEffect.SelectedValue.ToString().Contains(item.Content.ToString()))
                            {
                                item.IsEnabled = true;
                                break;
                            }
                        }

                        // checkGamePresetDet and the customEffectIndexList removal run before the
                        // item removal on the next line. Removing the selected item clears
                        // SelectedIndex.
                        checkGamePresetDet(lvEffect.SelectedIndex);
                        customEffectIndexList.RemoveAt(lvEffect.SelectedIndex);
                        lvEffect.Items.Remove(lvEffect.SelectedItem);

                        // With rows left, the first row is selected, which reloads its panel. With
                        // none left, every effect panel is hidden.
                        if (lvEffect.Items.Count > 0)
                            lvEffect.SelectedIndex = 0;
                        else
                        {
                            Canvas_Static.Visibility = System.Windows.Visibility.Hidden;
                            Canvas_Breathing.Visibility = System.Windows.Visibility.Hidden;
                            Canvas_ColorCycle.Visibility = System.Windows.Visibility.Hidden;
                            Canvas_Wave.Visibility = System.Windows.Visibility.Hidden;
                        }

                        // m_bDeleteEffect is true only while EmptyCheckBoxState runs.
                        m_bDeleteEffect = true;
                        EmptyCheckBoxState();
                        m_bDeleteEffect = false;
                    }

                }
                else if (sender == btnSave)
                {
                        // With no row selected, Save writes a Static effect in black (0, 0, 0) at
                        // Brightness_100. Speed and direction are 0xFF. It stores this in the INI
                        // profiles and sends it through Interface.setEffect as a five-entry array.
                        if (lvEffect.SelectedIndex < 0)
                        {
                            deleteLvItems();
                            IniHelper.getInstance().setCEProfile("Profile", "Group Listview Count", lvEffect.Items.Count.ToString());

                            EffectModeData[] groupMap_sameSetting = null;
                            groupMap_sameSetting = new EffectModeData[5];

                            for (int i = 0; i < 5; i++)
                                groupMap_sameSetting[i] = new EffectModeData();

                            groupMap_sameSetting[0].byteSelectedEffect = Convert.ToByte(0);
                            groupMap_sameSetting[0].byteLightness = Brightness_100;
                            groupMap_sameSetting[0].byteSpeed = 0xFF;
                            groupMap_sameSetting[0].byteDirection = 0xFF;
                            groupMap_sameSetting[0].byteColorR = Convert.ToByte(0);
                            groupMap_sameSetting[0].byteColorG = Convert.ToByte(0);
                            groupMap_sameSetting[0].byteColorB = Convert.ToByte(0);

                            IniHelper.getInstance().setCEProfile("Profile", "Customize Effect", "2");
                            IniHelper.getInstance().setProfile("Lighting", "Effect", "0");
                            IniHelper.getInstance().setProfile("Lighting", "Speed", groupMap_sameSetting[0].byteSpeed.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "Lightness", groupMap_sameSetting[0].byteLightness.ToString());
                            IniHelper.getInstance().setProfile("Lighting", "RandColor", "0");
                            IniHelper.getInstance().setProfile("Lighting", "Direction", groupMap_sameSetting[0].byteDirection.ToString());
                            IniHelper.getInstance().setProfile("Static", "ColorR", groupMap_sameSetting[0].byteColorR.ToString());
                            IniHelper.getInstance().setProfile("Static", "ColorG", groupMap_sameSetting[0].byteColorG.ToString());
                            IniHelper.getInstance().setProfile("Static", "ColorB", groupMap_sameSetting[0].byteColorB.ToString());
                            Interface.getInstance().setEffect(0, groupMap_sameSetting);

                        }
                        else
                        {
                            // Shows the loading animation and disables Back and Save. Nothing
                            // below re-enables them; only the catch block does, and only when an
                            // exception is thrown before the thread starts.
                            loadingCEanimation.Visibility = System.Windows.Visibility.Visible;
                            btnBack.IsEnabled = false;
                            btnSave.IsEnabled = false;

                            IniHelper.getInstance().setCEProfile("Profile", "Group Listview Count", lvEffect.Items.Count.ToString());

                            

                            // _Profile ends as 0 on both paths, so the loop starts from the first
                            // row. Reaching this branch also clears m_bLoadProfile_or_Not.
                            int _Profile = 0;
                            if (m_bLoadProfile_or_Not)
                            {
                                m_bLoadProfile_or_Not = false;
                                _Profile = 0;
                            }

                            // All five group slots are first marked 0xff for the selected effect.
                            // Slots without a row keep that mark after the loop.
                            for (int i = 0; i < 5; i++)
                            {
                                m_protocolInfo.groupMap.effectModeData[i].byteSelectedEffect = 0xff;
                            }


                            if (lvEffect.Items.Count > _Profile)
                            {
                                // Selecting each row in turn raises SelectionChanged, so that
                                // row's settings are loaded into the effect array. m_protocolInfo
                                // is then rebuilt and written with inifunction under the row
                                // index. The last row is left selected.
                                for (int i = _Profile; i < lvEffect.Items.Count; i++)
                                {
                                    lvEffect.SelectedIndex = i;
                                    m_protocolInfo = SetEffectGroupParameters();
                                    inifunction(ProtocolDefine.iProfile, ProtocolDefine.iEffect, i);
                                }
                            }
                            else
                            {
                                m_protocolInfo = SetEffectGroupParameters();
                                inifunction(ProtocolDefine.iProfile, ProtocolDefine.iEffect, lvEffect.SelectedIndex);
                            }
                            // The final selection is kept in iSameIndex, and TaskCEEvent then runs
                            // on a new thread while the UI thread returns.
                            iSameIndex = lvEffect.SelectedIndex;
                            Thread clickBtnSave = (new Thread(TaskCEEvent));
                            clickBtnSave.Start();
                        }

                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[PRIVALIO][Customize_Effect][OnClick] Exception: " + ex.Message.ToString());
                if (sender == btnSave)
                {
                    loadingCEanimation.Visibility = System.Windows.Visibility.Hidden;
                    btnBack.IsEnabled = true;
                    btnSave.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Switches to replace mode and opens the picker beside the selected row. Each row is 30
        /// units tall, so row 2 puts the picker's top at 381.5 + 60 = 441.5.
        /// </summary>
        private void OnClick_Dots(object sender, RoutedEventArgs e)
        {
            m_bDotSetEffect = false;
            double iHeight = lvEffect.SelectedIndex * 30;

            Canvas.SetLeft(lvAddEffect, 220);
            Canvas.SetTop(lvAddEffect, 381.5 + iHeight);

            lvAddEffect.Visibility = System.Windows.Visibility.Visible;

        }


    }
}
