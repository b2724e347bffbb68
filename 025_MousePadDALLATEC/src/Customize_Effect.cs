/*
 * Drives a lighting customization panel where up to 15 pad areas are assigned to a list of
 * effects. Each area's owner is kept in m_iEffectId, where 254 marks an unassigned area in
 * ckAreaCheck. Each effect's speed, brightness, pattern and color table sits in m_settings at the
 * same position as its row in lvEffect, and the mirrored checkbox arrays ckArea and ckAreaLeft
 * show and edit those assignments. Picking from lvAddEffect either appends a row or, after a row's
 * link button, replaces that row's effect. Save writes everything to the profile through
 * IniHelper, packs it into m_protocolInfo and sends it to the device on a worker thread, and
 * LoadProfile reads the same keys back and rebuilds the list by replaying selections in
 * lvAddEffect.
 */
namespace MousePad_DALLATEC
{
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Automation.Peers;
    using System.Windows.Automation.Provider;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Effects;
    using System.Windows.Threading;

    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Clears left-side boxes that are still enabled but whose paired ckArea box is unchecked,
        /// so the two arrays agree after a delete; disabled boxes, which belong to other effects,
        /// are left as they are.
        /// </summary>
        private void EmptyCheckBoxState()
        {
            for (int i = 0; i < 15; i++)
            {
                // IsChecked is a nullable bool, so the comparison with false leaves a null
                // (indeterminate) box alone as well as a checked one.
                if (this.ckAreaLeft[i].IsEnabled && this.ckArea[i].IsChecked == false)
                {
                    this.ckAreaLeft[i].IsChecked = false;
                }
            }
        }

        /// <summary>
        /// Packs the current effect list into m_protocolInfo.groupMap and returns that same object,
        /// which OnClick assigns back to m_protocolInfo before TaskCEEvent sends it. It reads
        /// m_iEffectId and m_settings by position, so both must be final before it runs.
        /// </summary>
        private DeviceInfo SetEffectGroupParameters()
        {
            this.m_protocolInfo.groupMap.byteSelectEffect = this.m_byteSelectEffectArray;
            this.m_protocolInfo.groupMap.iEffectGroupIndex = 1;
            // The total is the number of rows in lvEffect, so m_settings entries beyond that count
            // are not packed.
            this.m_protocolInfo.groupMap.iEffectTotoalCount = this.lvEffect.Items.Count ;
            for (int i = 0; i < this.lvEffect.Items.Count; i++)
            {
                // Builds a compact list of the areas owned by effect i. Example: if m_iEffectId
                // starts 0, 1, 0 and the rest are 254, effect 0 gets iAreaChecked = {0, 2} with
                // count 2 and effect 1 gets {1} with count 1. The count is reset first because the
                // same effectModeData entry is reused on every save.
                this.m_protocolInfo.groupMap.effectModeData[i].iAreaCheckedCount = 0;
                for (int j = 0; j < 15; j++)
                {
                    if (this.m_iEffectId[j] == i)
                    {
                        this.m_protocolInfo.groupMap.effectModeData[i].iAreaChecked[this.m_protocolInfo.groupMap.effectModeData[i].iAreaCheckedCount] = j;
                        this.m_protocolInfo.groupMap.effectModeData[i].iAreaCheckedCount++;
                    }
                }
                // Convert.ToByte throws OverflowException for values outside 0 to 255 and rounds
                // fractional doubles; an exception here or in the color copies below reaches the
                // catch in OnClick, which restores the Save and Back buttons.
                this.m_protocolInfo.groupMap.effectModeData[i].byteSelectedEffect = Convert.ToByte(this.m_settings[i].iWhichEffect);
                this.m_protocolInfo.groupMap.effectModeData[i].iBrightness = this.m_settings[i].iBrightness;
                this.m_protocolInfo.groupMap.effectModeData[i].iLightPattern = this.m_settings[i].iLightPattern;
                this.m_protocolInfo.groupMap.effectModeData[i].iSpeed = this.m_settings[i].iSpeed;
                this.m_protocolInfo.groupMap.effectModeData[i].iEffectIndex = i;
                // Effect 1 sends at most two colors chosen by light pattern: pattern 0 sends table
                // row 0 as slot 0, pattern 1 sends rows 1 and 2 as slots 0 and 1, and any other
                // pattern sends zeros in both slots. This matches the rows LoadProfile reads from
                // the file for this effect.
                if (this.m_settings[i].iWhichEffect == 1)
                {
                    if (this.m_settings[i].iLightPattern == 0)
                    {
                        this.m_protocolInfo.groupMap.effectModeData[i].byteSeparateColor[0, 0] = Convert.ToByte(this.m_settings[i].Color[0, 0]);
                        this.m_protocolInfo.groupMap.effectModeData[i].byteSeparateColor[0, 1] = Convert.ToByte(this.m_settings[i].Color[0, 1]);
                        this.m_protocolInfo.groupMap.effectModeData[i].byteSeparateColor[0, 2] = Convert.ToByte(this.m_settings[i].Color[0, 2]);
                    }
                    else if (this.m_settings[i].iLightPattern == 1)
                    {
                        this.m_protocolInfo.groupMap.effectModeData[i].byteSeparateColor[0, 0] = Convert.ToByte(this.m_settings[i].Color[1, 0]);
                        this.m_protocolInfo.groupMap.effectModeData[i].byteSeparateColor[0, 1] = Convert.ToByte(this.m_settings[i].Color[1, 1]);
                        this.m_protocolInfo.groupMap.effectModeData[i].byteSeparateColor[0, 2] = Convert.ToByte(this.m_settings[i].Color[1, 2]);
                        this.m_protocolInfo.groupMap.effectModeData[i].byteSeparateColor[1, 0] = Convert.ToByte(this.m_settings[i].Color[2, 0]);
                        this.m_protocolInfo.groupMap.effectModeData[i].byteSeparateColor[1, 1] = Convert.ToByte(this.m_settings[i].Color[2, 1]);
                        this.m_protocolInfo.groupMap.effectModeData[i].byteSeparateColor[1, 2] = Convert.ToByte(this.m_settings[i].Color[2, 2]);
                    }
                    else
                    {
                        this.m_protocolInfo.groupMap.effectModeData[i].byteSeparateColor[0, 0] = 0;
                        this.m_protocolInfo.groupMap.effectModeData[i].byteSeparateColor[0, 1] = 0;
                        this.m_protocolInfo.groupMap.effectModeData[i].byteSeparateColor[0, 2] = 0;
                        this.m_protocolInfo.groupMap.effectModeData[i].byteSeparateColor[1, 0] = 0;
                        this.m_protocolInfo.groupMap.effectModeData[i].byteSeparateColor[1, 1] = 0;
                        this.m_protocolInfo.groupMap.effectModeData[i].byteSeparateColor[1, 2] = 0;
                    }
                }
                else
                {
                    // Every other effect sends all seven color rows in the same slots they are
                    // stored in.
                    for (int k = 0; k < 7; k++)
                    {
                        this.m_protocolInfo.groupMap.effectModeData[i].byteSeparateColor[k, 0] = Convert.ToByte(this.m_settings[i].Color[k, 0]);
                        this.m_protocolInfo.groupMap.effectModeData[i].byteSeparateColor[k, 1] = Convert.ToByte(this.m_settings[i].Color[k, 1]);
                        this.m_protocolInfo.groupMap.effectModeData[i].byteSeparateColor[k, 2] = Convert.ToByte(this.m_settings[i].Color[k, 2]);
                    }
                }
            }
            return this.m_protocolInfo;
        }

        public void Customize_init()
        {
        }

        /// <summary>
        /// Rebuilds the panel from the profile selected in MainPage. m_bLoadProfile stays true for
        /// the whole load so that the selection replay below makes OnSelectionChanged append rows
        /// without overwriting their settings with defaults; it is cleared at the end.
        /// </summary>
        public void LoadProfile()
        {
            IniHelper.getInstance().setCEProfileIndex(MainPage.m_iProfileIndex);
            this.m_bLoadProfile = true;
            // Removing from the end keeps the remaining indices valid while the list shrinks.
            for (int i = this.lvEffect.Items.Count - 1; i >= 0; i--)
            {
                this.lvEffect.Items.RemoveAt(i);
            }
            // A count that is not a number makes Convert.ToInt32 throw here; zero or less takes
            // the else branch that resets every area box.
            int iEffectCount = Convert.ToInt32(IniHelper.getInstance().getCEProfile("Customize Effect", "TotalEffectCount"));
            if (iEffectCount > 0)
            {
                // Area ownership is read before the settings so the m_bAreaChecked flags below can
                // be derived from it.
                for (int n = 0; n < 15; n++)
                {
                    this.m_iEffectId[n] = Convert.ToInt32(IniHelper.getInstance().getCEProfile("GamingPresets", "ckArea" + n.ToString()));
                }
                for (int m = 0; m < iEffectCount; m++)
                {
                    this.m_settings[m].iSpeed = Convert.ToInt32(IniHelper.getInstance().getCEProfile(m.ToString(), "Speed"));
                    this.m_settings[m].iBrightness = Convert.ToInt32(IniHelper.getInstance().getCEProfile(m.ToString(), "Brightness"));
                    this.m_settings[m].iLightPattern = Convert.ToInt32(IniHelper.getInstance().getCEProfile(m.ToString(), "LightPattern"));
                    this.m_settings[m].iWhichEffect = Convert.ToInt32(IniHelper.getInstance().getCEProfile(m.ToString(), "WhichEffect"));
                    // Sets the m_bAreaChecked flag for each area the map assigns to effect m;
                    // flags that are already true are not cleared here.
                    for (int iArea = 0; iArea < 15; iArea++)
                    {
                        if (this.m_iEffectId[iArea] == m)
                        {
                            this.m_bAreaChecked[m, iArea] = true;
                        }
                    }

                    // For effect 1 only the color rows used by the saved pattern come from the
                    // file; the other rows get fixed values, so a later pattern change starts from
                    // known colors rather than leftover data.
                    if (this.m_settings[m].iWhichEffect == 1)
                    {
                        if (this.m_settings[m].iLightPattern == 0)
                        {
                            this.m_settings[m].Color[0, 0] = Convert.ToInt32(IniHelper.getInstance().getCEProfile(m.ToString(), "0_0"));
                            this.m_settings[m].Color[0, 1] = Convert.ToInt32(IniHelper.getInstance().getCEProfile(m.ToString(), "0_1"));
                            this.m_settings[m].Color[0, 2] = Convert.ToInt32(IniHelper.getInstance().getCEProfile(m.ToString(), "0_2"));
                            this.m_settings[m].Color[1, 0] = 255.0;
                            this.m_settings[m].Color[1, 1] = 0.0;
                            this.m_settings[m].Color[1, 2] = 0.0;
                            this.m_settings[m].Color[2, 0] = 255.0;
                            this.m_settings[m].Color[2, 1] = 0.0;
                            this.m_settings[m].Color[2, 2] = 255.0;
                        }
                        else if (this.m_settings[m].iLightPattern == 1)
                        {
                            // The value for row 0 depends on which profile is selected in
                            // MainPage's LvProfile: index 1 and index 2 each have their own value,
                            // and any other index uses 255, 0, 0.
                            if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                            {
                                this.m_settings[m].Color[0, 0] = 255.0;
                                this.m_settings[m].Color[0, 1] = 0.0;
                                this.m_settings[m].Color[0, 2] = 255.0;
                            }
                            else if(MainPage.getInstance().LvProfile.SelectedIndex ==2)
                            {
                                this.m_settings[m].Color[0, 0] = 0.0;
                                this.m_settings[m].Color[0, 1] = 0.0;
                                this.m_settings[m].Color[0, 2] = 255.0;
                            }
                            else
                            {
                                this.m_settings[m].Color[0, 0] = 255.0;
                                this.m_settings[m].Color[0, 1] = 0.0;
                                this.m_settings[m].Color[0, 2] = 0.0;
                            }
                            this.m_settings[m].Color[1, 0] = Convert.ToInt32(IniHelper.getInstance().getCEProfile(m.ToString(), "1_0"));
                            this.m_settings[m].Color[1, 1] = Convert.ToInt32(IniHelper.getInstance().getCEProfile(m.ToString(), "1_1"));
                            this.m_settings[m].Color[1, 2] = Convert.ToInt32(IniHelper.getInstance().getCEProfile(m.ToString(), "1_2"));
                            this.m_settings[m].Color[2, 0] = Convert.ToInt32(IniHelper.getInstance().getCEProfile(m.ToString(), "2_0"));
                            this.m_settings[m].Color[2, 1] = Convert.ToInt32(IniHelper.getInstance().getCEProfile(m.ToString(), "2_1"));
                            this.m_settings[m].Color[2, 2] = Convert.ToInt32(IniHelper.getInstance().getCEProfile(m.ToString(), "2_2"));
                        }
                        else
                        {
                            if (MainPage.getInstance().LvProfile.SelectedIndex == 1)
                            {
                                this.m_settings[m].Color[0, 0] = 255.0;
                                this.m_settings[m].Color[0, 1] = 0.0;
                                this.m_settings[m].Color[0, 2] = 255.0;
                            }
                            else if (MainPage.getInstance().LvProfile.SelectedIndex == 2)
                            {
                                this.m_settings[m].Color[0, 0] = 0.0;
                                this.m_settings[m].Color[0, 1] = 0.0;
                                this.m_settings[m].Color[0, 2] = 255.0;
                            }
                            else
                            {
                                this.m_settings[m].Color[0, 0] = 255.0;
                                this.m_settings[m].Color[0, 1] = 0.0;
                                this.m_settings[m].Color[0, 2] = 0.0;
                            }
                            this.m_settings[m].Color[1, 0] = 255.0;
                            this.m_settings[m].Color[1, 1] = 0.0;
                            this.m_settings[m].Color[1, 2] = 0.0;
                            this.m_settings[m].Color[2, 0] = 255.0;
                            this.m_settings[m].Color[2, 1] = 0.0;
                            this.m_settings[m].Color[2, 2] = 255.0;
                        }
                    }
                    else
                    {
                        // Other effects read all seven rows, keys "0_0" through "6_2", matching
                        // what inifunction_ckArea writes.
                        for (int iColor = 0; iColor < 7; iColor++)
                        {
                            this.m_settings[m].Color[iColor, 0] = Convert.ToInt32(IniHelper.getInstance().getCEProfile(m.ToString(), iColor.ToString() + "_0"));
                            this.m_settings[m].Color[iColor, 1] = Convert.ToInt32(IniHelper.getInstance().getCEProfile(m.ToString(), iColor.ToString() + "_1"));
                            this.m_settings[m].Color[iColor, 2] = Convert.ToInt32(IniHelper.getInstance().getCEProfile(m.ToString(), iColor.ToString() + "_2"));
                        }
                    }
                }
                // SettingBufferInitalize receives the effect count once the settings for those
                // entries are in place.
                this.SettingBufferInitalize(iEffectCount);
                // Setting SelectedIndex fires OnSelectionChanged, which appends a row named after
                // the stored effect ID because m_bLoadProfile is true. Resetting to -1 right after
                // makes the next assignment count as a change even when two effects share an ID,
                // as two stored Static entries would.
                for (int iEffect = 0; iEffect < iEffectCount; iEffect++)
                {
                    this.lvAddEffect.SelectedIndex = Convert.ToInt32(IniHelper.getInstance().getCEProfile("Customize Effect", iEffect.ToString() + "_Effect"));
                    this.lvAddEffect.SelectedIndex = -1;
                }
                // Selecting the first row fires OnSelectionChanged for lvEffect, which refreshes
                // the area boxes and shows that effect's settings.
                this.lvEffect.SelectedIndex = 0;
            }
            else
            {
                // With no saved effects every area is free, so all boxes are cleared and enabled.
                this.ckAll.IsChecked = false;
                for (int j = 0; j < 15; j++)
                {
                    this.ckArea[j].IsChecked = false;
                    this.ckArea[j].IsEnabled = true;
                    this.ckAreaLeft[j].IsChecked = false;
                    this.ckAreaLeft[j].IsEnabled = true;
                }
            }

            this.m_bLoadProfile = false;
        }

        /// <summary>
        /// Reloads from the profile only the entries whose stored WhichEffect is 3 and leaves the
        /// other m_settings entries as they are, then calls SettingBufferInitalize with the stored
        /// count. The list views and the area map are not touched.
        /// </summary>
        public void LoadProfileWave()
        {
            int iEffectCount = Convert.ToInt32(IniHelper.getInstance().getCEProfile("Customize Effect", "TotalEffectCount"));
            if (iEffectCount > 0)
            {
                for (int i = 0; i < iEffectCount; i++)
                {
                    if (Convert.ToInt32(IniHelper.getInstance().getCEProfile(i.ToString(), "WhichEffect")) == 3)
                    {
                        this.m_settings[i].iSpeed = Convert.ToInt32(IniHelper.getInstance().getCEProfile(i.ToString(), "Speed"));
                        this.m_settings[i].iBrightness = Convert.ToInt32(IniHelper.getInstance().getCEProfile(i.ToString(), "Brightness"));
                        this.m_settings[i].iLightPattern = Convert.ToInt32(IniHelper.getInstance().getCEProfile(i.ToString(), "LightPattern"));
                        this.m_settings[i].iWhichEffect = Convert.ToInt32(IniHelper.getInstance().getCEProfile(i.ToString(), "WhichEffect"));
                        for (int j = 0; j < 7; j++)
                        {
                            this.m_settings[i].Color[j, 0] = Convert.ToInt32(IniHelper.getInstance().getCEProfile(i.ToString(), j.ToString() + "_0"));
                            this.m_settings[i].Color[j, 1] = Convert.ToInt32(IniHelper.getInstance().getCEProfile(i.ToString(), j.ToString() + "_1"));
                            this.m_settings[i].Color[j, 2] = Convert.ToInt32(IniHelper.getInstance().getCEProfile(i.ToString(), j.ToString() + "_2"));
                        }
                    }
                }
                this.SettingBufferInitalize(iEffectCount);
            }
        }

        /// <summary>
        /// Handles both list views. For lvAddEffect a pick either appends a new effect row, when
        /// m_bDotSetEffect or m_bLoadProfile is true, or replaces the effect of the row chosen
        /// through OnClick_Dots. For lvEffect it refreshes the area boxes and the settings canvas
        /// for the selected row. Any exception is only logged.
        /// </summary>
        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                this.BtnSave.IsEnabled = true;
                Lighting.getInstance().m_bColorPicker = true;
                // Captured before any row is added so the replace path and the final reselect use
                // the row that was selected when the pick was made.
                int selectedIndex = this.lvEffect.SelectedIndex;
                if (sender == this.lvAddEffect)
                {
                    if (this.lvAddEffect.Items.Count <= 0)
                    {
                        return;
                    }
                    // The assignments of -1 at the end of this handler and in LoadProfile fire
                    // this handler again; this return ignores them.
                    if (this.lvAddEffect.SelectedIndex < 0)
                    {
                        return;
                    }
                    if (this.m_bDotSetEffect || this.m_bLoadProfile)
                    {
                        ListViewItem newItem = new ListViewItem();
                        newItem.Content = EffectIDToName(this.lvAddEffect.SelectedIndex);
                        // During a profile load m_settings already holds the values read from the
                        // file, so defaults are applied only to user picks. A new row's defaults
                        // go to the index equal to the current row count, which is the position
                        // the row is about to take.
                        if (!this.m_bLoadProfile)
                        {
                            this.SetEffectDefaultValue(this.lvAddEffect.SelectedValue.ToString(), this.lvEffect.Items.Count);
                        }
                        
                        this.m_bAddFlag = true;
                        
                        this.lvEffect.Items.Add(newItem);
                    }
                    else
                    {
                        // lvAddEffect items are indexed by effect ID, so the item for the row's
                        // old effect is found by iWhichEffect and re-enabled before the row takes
                        // the new one.
                        ListViewItem item = this.lvAddEffect.Items[this.m_settings[selectedIndex].iWhichEffect] as ListViewItem;
                        item.IsEnabled = true;
                        item = this.lvEffect.Items[selectedIndex] as ListViewItem;
                        item.Content = EffectIDToName(this.lvAddEffect.SelectedIndex);
                        this.SetEffectDefaultValue(this.lvAddEffect.SelectedValue.ToString(), selectedIndex);
                        this.LoadSettings(selectedIndex);
                        this.ShowEffect(this.m_settings[selectedIndex].iWhichEffect);
                        this.lvEffect.SelectedIndex = selectedIndex;
                    }
                    ListViewItem item2 = (ListViewItem)this.lvAddEffect.Items[this.lvAddEffect.SelectedIndex];
                    // Each picked effect whose localized text does not contain "Static" is
                    // disabled in lvAddEffect, so the user cannot pick it again while it is in the
                    // list, but Static can be added repeatedly.
                    if (!this.lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Static")))
                    {
                        item2.IsEnabled = false;
                    }
                    item2.IsSelected = false;
                    this.lvAddEffect.Visibility = Visibility.Hidden;
                    this.lvEffect.Visibility = Visibility.Visible;
                    // After an append the new last row is selected; after a replace the original
                    // row is selected again.
                    if (this.m_bDotSetEffect && this.lvEffect.Items.Count > 0)
                    {
                        this.lvEffect.SelectedIndex = this.lvEffect.Items.Count - 1;
                    }
                    else
                    {
                        this.lvEffect.SelectedIndex = selectedIndex;
                    }
                    // Clears the pick so choosing the same effect next time still raises a change.
                    // m_bDotSetEffect goes back to true so the next pick appends unless
                    // OnClick_Dots is used again.
                    this.lvAddEffect.SelectedValue = -1;
                    this.m_bDotSetEffect = true;
                }
                else if (sender == this.lvEffect)
                {
                    if (this.lvEffect.Items.Count <= 0)
                    {
                        return;
                    }
                    if (this.lvEffect.SelectedItem == null)
                    {
                        return;
                    }
                    // ckAreaCheck runs first so the boxes show which areas belong to the newly
                    // selected row; SetEffectArray is then called only for a valid selection.
                    this.ckAreaCheck();
                    if (this.lvEffect.SelectedIndex > -1)
                    {
                        this.SetEffectArray();
                    }
                    this.LoadSettings(this.lvEffect.SelectedIndex);
                    this.ShowEffect(this.m_settings[this.lvEffect.SelectedIndex].iWhichEffect);
                }
            }
            catch (Exception exception)
            {
                OutputDebugString("[PadLight][CE_OnSelectionChanged] Exception: " + exception.Message.ToString());
            }
        }

        /// <summary>
        /// Routes clicks for Back, Add, Delete and Save. If Save throws, the catch hides the
        /// loading animation and re-enables Back and Save. On success TaskCEEvent re-enables only
        /// Back, and Save stays disabled until a later selection or check change enables it.
        /// </summary>
        private void OnClick(object sender, EventArgs e)
        {
            try
            {
                if (sender == this.BtnBack)
                {
                    MainPage.getInstance().StopCustomEffect();
                    // Back replaces all 15 effectModeData entries with fresh objects, so data
                    // packed earlier is not carried into the next save.
                    this.m_protocolInfo.groupMap.effectModeData = new EffectModeData[15];
                    for (int i = 0; i < 15; i++)
                    {
                        this.m_protocolInfo.groupMap.effectModeData[i] = new EffectModeData();
                    }
                    Lighting.getInstance().UI_ALLEffectDefault();
                    Lighting.getInstance().BtnSave.IsEnabled = false;
                }
                else if (sender == this.btnAdd)
                {
                    // Add shows the picker at a fixed position in place of the effect list; the
                    // pick is handled in OnSelectionChanged with m_bDotSetEffect true, so it
                    // appends.
                    Canvas.SetLeft(this.lvAddEffect, 25.0);
                    Canvas.SetTop(this.lvAddEffect, 364.0);
                    this.lvEffect.Visibility = Visibility.Hidden;
                    this.lvAddEffect.Visibility = Visibility.Visible;

                    
                }
                else if (sender == this.btnDelete)
                {
                    if (this.lvEffect.SelectedIndex > -1)
                    {
                        // ckAll is unchecked before m_bDeleteEffect is set, so OnCheck still
                        // handles it and, if the boxes were last set through ckAll, clears every
                        // enabled area box.
                        if (this.ckAll.IsChecked == true)
                        {
                            this.ckAll.IsChecked = false;
                        }
                        // While m_bDeleteEffect is true OnCheck ignores box changes and
                        // ckAreaCheck clears unassigned areas instead of leaving them.
                        this.m_bDeleteEffect = true;
                        // Order matters here: the effect's area entries are emptied using the
                        // selected index first, then its settings entry is removed so the later
                        // entries shift down and stay in line with the rows that remain.
                        // SettingBufferAddEmpty is called right after the removal.
                        this.EmptyEffectArray(this.lvEffect.SelectedIndex);
                        this.m_settings.RemoveAt(this.lvEffect.SelectedIndex);
                        this.SettingBufferAddEmpty();
                        // The picker item is re-enabled by finding its text inside the selected
                        // row's value; this runs before the row is removed and SelectedValue
                        // changes, and only the first match is re-enabled.
                        for (int j = 0; j < this.lvAddEffect.Items.Count; j++)
                        {
                            ListViewItem item = (ListViewItem)this.lvAddEffect.Items[j];
                            if (this.lvEffect.SelectedValue.ToString().Contains(item.Content.ToString()))
                            {
                                item.IsEnabled = true;
                                break;
                            }
                        }
                        this.lvEffect.Items.Remove(this.lvEffect.SelectedItem);
                        // Selecting row 0 fires OnSelectionChanged and refreshes the boxes. With
                        // no rows left, every effect canvas is hidden and the profile's customize
                        // data is deleted through IniHelper.
                        if (this.lvEffect.Items.Count > 0)
                        {
                            this.lvEffect.SelectedIndex = 0;
                        }
                        else
                        {
                            this.CvCus_Static.Visibility = Visibility.Hidden;
                            this.CvCus_Breathing.Visibility = Visibility.Hidden;
                            this.CvCus_ColorCycle.Visibility = Visibility.Hidden;
                            this.CvCus_Wave.Visibility = Visibility.Hidden;
                            this.CvCus_WavePlane.Visibility = Visibility.Hidden;
                            this.CvCus_Comet.Visibility = Visibility.Hidden;
                            this.CvCus_StarryNight.Visibility = Visibility.Hidden;
                            this.CvCus_GlowingYoyo.Visibility = Visibility.Hidden;
                            this.CvCus_Cross.Visibility = Visibility.Hidden;
                            IniHelper.getInstance().DelCEProfile(MainPage.m_iProfileIndex);
                        }
                        this.EmptyCheckBoxState();
                        this.m_bDeleteEffect = false;
                    }
                    // Returns to append mode in case the user opened the picker from a row link
                    // and then deleted instead of picking.
                    this.m_bDotSetEffect = true;
                    
                }
                else if (sender == this.BtnSave)
                {
                    // The profile index is set first so every later IniHelper write goes to this
                    // profile. Then the area map and each effect's settings are written, the data
                    // is packed, and it is sent on a new thread so the device write does not run
                    // on the UI thread.
                    IniHelper.getInstance().setCEProfileIndex(MainPage.m_iProfileIndex);

                    this.loadingCEanimation.Visibility = Visibility.Visible;
                    this.BtnBack.IsEnabled = false;
                    this.BtnSave.IsEnabled = false;
                    this.GamePresetini(0);
                    
                    for (int i = 0; i < this.lvEffect.Items.Count; i++)
                    {
                        this.inifunction_ckArea(MainPage.m_iProfileIndex, i);
                    }
                    this.m_protocolInfo = this.SetEffectGroupParameters();
                    Thread thread = new Thread(new ThreadStart(this.TaskCEEvent));
                    thread.Start();
                }
            }
            catch (Exception exception)
            {
                OutputDebugString("[PadLight][CE_OnClick] Exception: " + exception.Message.ToString());
                if (sender == this.BtnSave)
                {
                    this.loadingCEanimation.Visibility = Visibility.Hidden;
                    this.BtnBack.IsEnabled = true;
                    this.BtnSave.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Handles a row's link button. It finds the row that owns the clicked button, selects that
        /// row, and opens the picker beside it with m_bDotSetEffect false, so the next pick
        /// replaces that row's effect.
        /// </summary>
        private void OnClick_Dots(object sender, RoutedEventArgs e)
        {
            this.m_bDotSetEffect = false;
            this.lvAddEffect.Visibility = Visibility.Visible;
            for (int i = 0; i < this.lvEffect.Items.Count; i++)
            {
                ListViewItem container = (ListViewItem)this.lvEffect.Items[i];
                container.OnApplyTemplate();
                // Each row's btnLink is looked up by name through the row's control template and
                // compared with the sender.
                if (sender == (container.Template.FindName("btnLink", container) as Button))
                {
                    this.lvEffect.SelectedIndex = i;
                    break;
                }
            }
            // Example: the third row (index 2) places the picker at top 381.5 + 2 × 30 = 441.5. If
            // no row matched, SelectedIndex keeps its earlier value, and -1 gives an offset of
            // -30.
            double dOffset = this.lvEffect.SelectedIndex * 30;
            Canvas.SetLeft(this.lvAddEffect, 220.0);
            Canvas.SetTop(this.lvAddEffect, 381.5 + dOffset);
        }

        /// <summary>
        /// Keeps the checkboxes consistent. ckAll sets or clears every enabled area box, and a
        /// change to either box of an area is mirrored to its pair. Disabled boxes belong to other
        /// effects and are not changed by ckAll. After a handled change, SetEffectArray is called
        /// when a row is selected.
        /// </summary>
        private void OnCheck(object sender, RoutedEventArgs e)
        {
            try
            {
                this.BtnSave.IsEnabled = true;
                if (!this.m_bDeleteEffect)
                {
                    if (sender == this.ckAll)
                    {
                        if (this.ckAll.IsChecked == true)
                        {
                            this.m_bActionAll = true;
                            for (int i = 0; i < 15; i++)
                            {
                                if (this.ckArea[i].IsEnabled)
                                {
                                    this.ckArea[i].IsChecked = true;
                                    this.ckAreaLeft[i].IsChecked = true;
                                }
                            }
                        }
                        else
                        {
                            // m_bActionAll is true only when the boxes were last set by checking
                            // ckAll. An individual box clears it before unchecking ckAll, so that
                            // automatic uncheck returns here and the other boxes keep their state.
                            if (!this.m_bActionAll)
                            {
                                return;
                            }
                            for (int j = 0; j < 15; j++)
                            {
                                if (this.ckArea[j].IsEnabled)
                                {
                                    this.ckArea[j].IsChecked = false;
                                    this.ckAreaLeft[j].IsChecked = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        for (int k = 0; k < 15; k++)
                        {
                            if (sender == this.ckArea[k])
                            {
                                if (this.ckArea[k].IsEnabled)
                                {
                                    this.ckAreaLeft[k].IsChecked = this.ckArea[k].IsChecked;
                                    this.ckAreaLeft[k].IsEnabled = this.ckArea[k].IsEnabled;
                                    // Example: with ckAll checked, unchecking area 3 copies the
                                    // state to ckAreaLeft[3], clears m_bActionAll and unchecks
                                    // ckAll, whose handler then returns early without touching the
                                    // other areas.
                                    this.m_bActionAll = false;
                                    if (this.ckAreaLeft[k].IsChecked == false)
                                    {
                                        this.ckAll.IsChecked = false;
                                    }
                                }
                            }
                            else if ((sender == this.ckAreaLeft[k]) && this.ckAreaLeft[k].IsEnabled)
                            {
                                this.ckArea[k].IsChecked = this.ckAreaLeft[k].IsChecked;
                                this.ckArea[k].IsEnabled = this.ckAreaLeft[k].IsEnabled;
                                this.m_bActionAll = false;
                                if (this.ckArea[k].IsChecked == false)
                                {
                                    this.ckAll.IsChecked = false;
                                }
                            }
                        }
                    }
                    if (this.lvEffect.SelectedIndex > -1)
                    {
                        this.SetEffectArray();
                    }
                }
            }
            catch (Exception exception)
            {
                OutputDebugString("[PadLight][CE_OnCheck] Exception: " + exception.Message.ToString());
            }
        }
        /// <summary>
        /// A click on the list area closes the picker and brings the effect list back.
        /// </summary>
        private void OnMouseLeftButtonDown_ListView(object sender, MouseButtonEventArgs e)
        {
            try
            {
                this.lvEffect.Visibility = Visibility.Visible;
                this.lvAddEffect.Visibility = Visibility.Hidden;
            }
            catch (Exception exception)
            {
                OutputDebugString("[PadLight][CE_OnMouseLeftButtonDown_ListView] Exception: " + exception.Message.ToString());
            }
        }

        /// <summary>
        /// Sets each area's box pair from m_iEffectId. Areas of the selected row are checked and
        /// editable, and areas of other rows are checked and locked. Unassigned areas (254) are
        /// cleared only during a delete; otherwise they keep their current state.
        /// </summary>
        private void ckAreaCheck()
        {
            for (int i = 0; i < 15; i++)
            {
                if (this.m_iEffectId[i] == this.lvEffect.SelectedIndex)
                {
                    this.ckArea[i].IsChecked = true;
                    this.ckArea[i].IsEnabled = true;
                    this.ckAreaLeft[i].IsChecked = true;
                    this.ckAreaLeft[i].IsEnabled = true;
                }
                else if (this.m_iEffectId[i] != 254)
                {
                    this.ckArea[i].IsChecked = true;
                    this.ckArea[i].IsEnabled = false;
                    this.ckAreaLeft[i].IsChecked = true;
                    this.ckAreaLeft[i].IsEnabled = false;
                }
                else if (this.m_bDeleteEffect)
                {
                    this.ckArea[i].IsChecked = false;
                    this.ckArea[i].IsEnabled = true;
                    this.ckAreaLeft[i].IsChecked = false;
                    this.ckAreaLeft[i].IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Runs on the thread that Save starts. After setEffectGroup returns, the UI changes are
        /// posted through the Dispatcher because WPF controls may only be changed on the thread
        /// that owns them. Back is re-enabled and the loading animation hidden, while Save stays
        /// disabled.
        /// </summary>
        private void TaskCEEvent()
        {
            Protocol.getInstance().setEffectGroup(this.m_protocolInfo);
            ThreadPool.QueueUserWorkItem(o => { 
                this.Dispatcher.BeginInvoke(new System.Action(()=> { this.BtnBack.IsEnabled = true; 
                    this.loadingCEanimation.Visibility = Visibility.Hidden; })); });
        }

        /// <summary>
        /// Writes one effect to the profile. TotalEffectCount is rewritten with the same value on
        /// each call, and an "i_Effect" key under "Customize Effect" is what LoadProfile replays. A
        /// section named by the index holds the effect ID, speed, brightness, pattern and all seven
        /// color rows. Example: effect 2's second color row goes to keys "1_0" to "1_2" in section
        /// "2".
        /// </summary>
        private void inifunction_ckArea(int iProfile, int i)
        {
            IniHelper.getInstance().setCEProfileIndex(iProfile);
            IniHelper.getInstance().setCEProfile("Customize Effect", "TotalEffectCount", this.lvEffect.Items.Count.ToString());
            IniHelper.getInstance().setCEProfile("Customize Effect", Convert.ToString(i) + "_Effect", this.m_settings[i].iWhichEffect.ToString());
            IniHelper.getInstance().setCEProfile(Convert.ToString(i), "WhichEffect", this.m_settings[i].iWhichEffect.ToString());
            IniHelper.getInstance().setCEProfile(Convert.ToString(i), "Speed", this.m_settings[i].iSpeed.ToString());
            IniHelper.getInstance().setCEProfile(Convert.ToString(i), "Brightness", this.m_settings[i].iBrightness.ToString());
            IniHelper.getInstance().setCEProfile(Convert.ToString(i), "LightPattern", this.m_settings[i].iLightPattern.ToString());
            for (int j = 0; j < 7; j++)
            {
                IniHelper.getInstance().setCEProfile(Convert.ToString(i), Convert.ToString(j) + "_0", this.m_settings[i].Color[j, 0].ToString());
                IniHelper.getInstance().setCEProfile(Convert.ToString(i), Convert.ToString(j) + "_1", this.m_settings[i].Color[j, 1].ToString());
                IniHelper.getInstance().setCEProfile(Convert.ToString(i), Convert.ToString(j) + "_2", this.m_settings[i].Color[j, 2].ToString());
            }
        }

        /// <summary>
        /// Removes the first row, re-enabling its picker item first, and hides every canvas if no
        /// rows remain. Unlike Delete it leaves m_settings and the area map untouched.
        /// EmptyCheckBoxState runs with m_bDeleteEffect set, so box changes made during it are
        /// ignored by OnCheck.
        /// </summary>
        private void clearLvitems()
        {
            this.lvEffect.SelectedIndex = 0;
            for (int i = 0; i < this.lvAddEffect.Items.Count; i++)
            {
                ListViewItem item = (ListViewItem)this.lvAddEffect.Items[i];
                if (this.lvEffect.SelectedValue.ToString().Contains(item.Content.ToString()))
                {
                    item.IsEnabled = true;
                    break;
                }
            }
            this.lvEffect.Items.Remove(this.lvEffect.SelectedItem);
            if (this.lvEffect.Items.Count > 0)
            {
                this.lvEffect.SelectedIndex = 0;
            }
            else
            {
                this.CvCus_Static.Visibility = Visibility.Hidden;
                this.CvCus_Breathing.Visibility = Visibility.Hidden;
                this.CvCus_ColorCycle.Visibility = Visibility.Hidden;
                this.CvCus_Wave.Visibility = Visibility.Hidden;
                this.CvCus_WavePlane.Visibility = Visibility.Hidden;
                this.CvCus_Comet.Visibility = Visibility.Hidden;
                this.CvCus_StarryNight.Visibility = Visibility.Hidden;
                this.CvCus_GlowingYoyo.Visibility = Visibility.Hidden;
                this.CvCus_Cross.Visibility = Visibility.Hidden;
            }
            this.m_bDeleteEffect = true;
            this.EmptyCheckBoxState();
            this.m_bDeleteEffect = false;
        }

        /// <summary>
        /// Writes the 15-entry area-to-effect map under "GamingPresets", keys "ckArea0" to
        /// "ckArea14", which LoadProfile reads back into m_iEffectId. The writes go to whichever
        /// profile index was last set through IniHelper.
        /// </summary>
        private void GamePresetini(int iKeyCount)
        {
            for (int i = 0; i < 15; i++)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckArea" + Convert.ToString(i), Convert.ToString(this.m_iEffectId[i]));
            }
        }

        /// <summary>
        /// Returns the localized name for effect ID id from Define.CUSTOMIZE_EFFECTS; an id outside
        /// that array throws.
        /// </summary>
        private string EffectIDToName(int id)
        {
            return MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, Define.CUSTOMIZE_EFFECTS[id]);
        }

        /// <summary>
        /// Looks up by substring: returns the first index whose localized Define.EFFECTS name is
        /// contained in name, or 0 when none matches, so an unknown name and the first effect both
        /// give 0.
        /// </summary>
        private int EffectNameToID(string name)
        {
            for (int i = 0; i < Define.EFFECTS.Length; i++)
            {
                if (name.Contains(MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, Define.EFFECTS[i].ToString())))
                {
                    return i;
                }
            }
            return 0;
        }
    }
}
