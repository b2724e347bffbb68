/*
 * Manages the list of custom effects in this effect editor control and the profile data behind it.
 * Deleting an entry removes its element from several parallel per-entry lists (settings, color
 * picker, R/G/B sliders, custom effect indices) together with its lvEffect item. It also
 * re-enables the matching lvAddEffect item and hides every effect canvas once nothing is left.
 * Profile state goes through IniHelper's CE-profile sections (KeyAssignment-j,k, GamingPresets,
 * List View) and through XmlHelper for the whole CustomEffectInfo. Key cells are a flat list
 * indexed 8*j+k over COL columns. The remaining methods turn the selected list text into an effect
 * number and paint the Wave and Ripple color-bar sliders with one of six preset gradients.
 */
namespace ZALDENIX
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Documents;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Shapes;

    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Deletes the first lvEffect entry, not whatever was selected before. The selection is
        /// forced to 0 and every step below reads SelectedIndex, so each parallel list loses its
        /// element 0. The lists stay aligned with lvEffect only because they are trimmed at the
        /// same position as the list view item.
        /// </summary>
        private void clearLvitems()
        {
            // Needs at least one entry: on an empty list WPF keeps SelectedIndex at -1, and the
            // list indexing below then throws.
            this.lvEffect.SelectedIndex = 0;
            // The three sliders are zeroed and the effect array emptied while index 0 still names
            // the entry being deleted; after the RemoveAt calls it would name the next entry.
            this.m_colorR[this.lvEffect.SelectedIndex].setValue(0);
            this.m_colorG[this.lvEffect.SelectedIndex].setValue(0);
            this.m_colorB[this.lvEffect.SelectedIndex].setValue(0);
            this.EmptyEffectArray(this.lvEffect.SelectedIndex);
            // m_settings, m_colorPicker and the three slider lists are cut at the same index so
            // element n of each still belongs to lvEffect item n.
            this.m_settings.RemoveAt(this.lvEffect.SelectedIndex);
            this.m_colorPicker.RemoveAt(this.lvEffect.SelectedIndex);
            this.m_colorR.RemoveAt(this.lvEffect.SelectedIndex);
            this.m_colorG.RemoveAt(this.lvEffect.SelectedIndex);
            this.m_colorB.RemoveAt(this.lvEffect.SelectedIndex);
            // The item has not left lvEffect yet, so SelectedValue still holds its text. The first
            // lvAddEffect item whose content is a substring of that text is enabled again, e.g.
            // text "Wave 2" would re-enable an item reading "Wave".
            for (int i = 0; i < this.lvAddEffect.Items.Count; i++)
            {
                ListViewItem item = (ListViewItem)this.lvAddEffect.Items[i];
                if (this.lvEffect.SelectedValue.ToString().Contains(item.Content.ToString()))
                {
                    item.IsEnabled = true;
                    break;
                }
            }
            // customEffectIndexList is trimmed before the list view item is removed, because
            // removing the item changes SelectedIndex.
            this.customEffectIndexList.RemoveAt(this.lvEffect.SelectedIndex);
            this.lvEffect.Items.Remove(this.lvEffect.SelectedItem);
            // With entries left, the first is reselected; with none left, every effect canvas is
            // collapsed so no effect panel stays visible.
            if (this.lvEffect.Items.Count > 0)
            {
                this.lvEffect.SelectedIndex = 0;
            }
            else
            {
                this.Canvas_Static.Visibility = Visibility.Collapsed;
                this.Canvas_Breathing.Visibility = Visibility.Collapsed;
                this.Canvas_ColorCycle.Visibility = Visibility.Collapsed;
                this.Canvas_Wave.Visibility = Visibility.Collapsed;
                this.Canvas_Ripple.Visibility = Visibility.Collapsed;
                this.Canvas_Reactive.Visibility = Visibility.Collapsed;
                this.Canvas_StarryNight.Visibility = Visibility.Collapsed;
                this.Canvas_Quicksand.Visibility = Visibility.Collapsed;
                this.Canvas_Current.Visibility = Visibility.Collapsed;
                this.Canvas_RainDrop.Visibility = Visibility.Collapsed;
            }
            // m_bDeleteEffect is true only while EmptyCheckBoxState runs and is reset straight
            // after, marking that call as part of a delete.
            this.m_bDeleteEffect = true;
            this.EmptyCheckBoxState();
            this.m_bDeleteEffect = false;
        }

        /// <summary>
        /// Sets every key cell's effect to 999 in both the INI CE profile and the in-memory
        /// CustomEffectInfo, then saves the whole info as the XML profile for MainPage's current
        /// profile index.
        /// </summary>
        public void CEDefault()
        {
            if (this.m_customEffectInfo == null)
            {
                this.m_customEffectInfo = new CustomEffectInfo();
            }
            // A missing list is filled with COL*8 new CustomEffectSettings, one per cell in the
            // order the loops below address them. An existing list is used as it is and must
            // already hold at least COL*8 entries, or the indexing below throws.
            if (this.m_customEffectInfo.customEffectSettings == null)
            {
                this.m_customEffectInfo.customEffectSettings = new List<CustomEffectSettings>();
                for (int i = 0; i < COL; i++)
                {
                    for (int k = 0; k < 8; k++)
                    {
                        CustomEffectSettings item = new CustomEffectSettings();
                        this.m_customEffectInfo.customEffectSettings.Add(item);
                    }
                }
            }
            // Cell (j, k) sits at flat index 8*j + k; for example j = 2, k = 3 gives 19.
            for (int j = 0; j < COL; j++)
            {
                for (int k = 0; k < 8; k++)
                {
                    // Convert.ToInt32 on a string returns 0 for null and throws FormatException
                    // for non-integer text, so strEffect must be numeric or null.
                    int iEffect = Convert.ToInt32(this.m_customEffectInfo.customEffectSettings[(8 * j) + k].strEffect);
                    // 0x3e7 equals 999, the value written back below as "999". Cells already at
                    // 999 are skipped, so only differing cells cause an INI write.
                    if (iEffect != 0x3e7)
                    {
                        // For j = 2, k = 3 the section name is "KeyAssignment-2,3".
                        IniHelper.getInstance().setCEProfile("KeyAssignment-" + j.ToString() + "," + k.ToString(), "Effect", "999");
                        this.m_customEffectInfo.customEffectSettings[(8 * j) + k].strEffect = "999";
                    }
                }
            }
            // The XML profile is written on every call, even when no cell changed.
            XmlHelper.getInstance().WriteCustomEffectProfile(MainPage.getInstance().iProfileIndex, this.m_customEffectInfo);
        }

        /// <summary>
        /// Writes six GamingPresets entries (ckAll, ckQWER, ckWASD, ckNumbers, ckFnKeys,
        /// ckArrowKeys) with one three-way rule each. With the flag set it stores iKeyCount + 1
        /// (e.g. 2 becomes "3") and clears the flag. With the flag clear and the box unchecked it
        /// stores "0". With the flag clear and the box checked it leaves the stored value alone.
        /// </summary>
        private void GamePresetini(int iKeyCount)
        {
            // Clearing the flag makes the count a one-time write; a later call without the flag
            // falls through to the checked test.
            if (this.m_bckAllflag)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckAll", (iKeyCount + 1).ToString());
                this.m_bckAllflag = false;
            }
            else if (!this.m_bckAllflag && !this.m_bckAllChecked)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckAll", "0");
            }
            if (this.m_bckQWERflag)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckQWER", (iKeyCount + 1).ToString());
                this.m_bckQWERflag = false;
            }
            else if (!this.m_bckQWERflag && !this.m_bckQWERChecked)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckQWER", "0");
            }
            if (this.m_bckWASDflag)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckWASD", (iKeyCount + 1).ToString());
                this.m_bckWASDflag = false;
            }
            else if (!this.m_bckWASDflag && !this.m_bckWASDChecked)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckWASD", "0");
            }
            if (this.m_bckNumbersflag)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckNumbers", (iKeyCount + 1).ToString());
                this.m_bckNumbersflag = false;
            }
            else if (!this.m_bckNumbersflag && !this.m_bckNumbersChecked)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckNumbers", "0");
            }
            if (this.m_bckFnKeysflag)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckFnKeys", (iKeyCount + 1).ToString());
                this.m_bckFnKeysflag = false;
            }
            else if (!this.m_bckFnKeysflag && !this.m_bckFnKeysChecked)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckFnKeys", "0");
            }
            if (this.m_bckArrowKeysflag)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckArrowKeys", (iKeyCount + 1).ToString());
                this.m_bckArrowKeysflag = false;
            }
            else if (!this.m_bckArrowKeysflag && !this.m_bckArrowKeysChecked)
            {
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckArrowKeys", "0");
            }
        }

        /// <summary>
        /// Removes slot iIndex + 1 from the INI "List View" list. iIndex is zero-based, while the
        /// keys are one-based (Index1, Index2, ...).
        /// </summary>
        private void shiftIndex(int iIndex)
        {
            string[] strGroups = new string[] { "Group_Static", "Group_Breath", "Group_Colorcycle", "Group_Wave", "Group_Ripple", "Group_Reactive", "Group_Starrynight", "Group_Quicksand" };
            int iEffectIndex = 0;
            // The group count bounds the shift loop; it is read here and not changed by this
            // method.
            int iGroupCount = Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Group Listview Count"));
            // The removed slot's effect number is read before the shift below overwrites its key.
            iEffectIndex = Convert.ToInt32(IniHelper.getInstance().getCEProfile("List View", "Index" + (iIndex + 1).ToString()));
            // Each key takes the value of the next one. For iIndex = 1 and a count of 4: Index2
            // gets Index3, Index3 gets Index4, Index4 gets Index5. The last key read is one past
            // the counted entries.
            for (int i = iIndex; i < iGroupCount; i++)
            {
                string strNextIndex = IniHelper.getInstance().getCEProfile("List View", "Index" + (i + 2).ToString());
                IniHelper.getInstance().setCEProfile("List View", "Index" + (i + 1).ToString(), strNextIndex);
            }
            // Visits all COL*8 cells and picks those whose strEffect equals the removed slot's
            // effect number.
            for (int j = 0; j < COL; j++)
            {
                for (int k = 0; k < 8; k++)
                {
                    int iEffect = Convert.ToInt32(this.m_customEffectInfo.customEffectSettings[(8 * j) + k].strEffect);
                    if (iEffectIndex == iEffect)
                    {
                        // Group fields are tested in the fixed order Static, Breath, Colorcycle,
                        // Wave, Ripple, Reactive, Starrynight, Quicksand, stopping at the first
                        // nonzero one. Each tested field must parse as an integer or be null, or
                        // Convert throws.
                        if (Convert.ToInt32(this.m_customEffectInfo.customEffectSettings[(8 * j) + k].strGroup_Static) != 0)
                        {
                            Convert.ToInt32(this.m_customEffectInfo.customEffectSettings[(8 * j) + k].strGroup_Static);
                        }
                        else if (Convert.ToInt32(this.m_customEffectInfo.customEffectSettings[(8 * j) + k].strGroup_Breath) != 0)
                        {
                            Convert.ToInt32(this.m_customEffectInfo.customEffectSettings[(8 * j) + k].strGroup_Breath);
                        }
                        else if (Convert.ToInt32(this.m_customEffectInfo.customEffectSettings[(8 * j) + k].strGroup_Colorcycle) != 0)
                        {
                            Convert.ToInt32(this.m_customEffectInfo.customEffectSettings[(8 * j) + k].strGroup_Colorcycle);
                        }
                        else if (Convert.ToInt32(this.m_customEffectInfo.customEffectSettings[(8 * j) + k].strGroup_Wave) != 0)
                        {
                            Convert.ToInt32(this.m_customEffectInfo.customEffectSettings[(8 * j) + k].strGroup_Wave);
                        }
                        else if (Convert.ToInt32(this.m_customEffectInfo.customEffectSettings[(8 * j) + k].strGroup_Ripple) != 0)
                        {
                            Convert.ToInt32(this.m_customEffectInfo.customEffectSettings[(8 * j) + k].strGroup_Ripple);
                        }
                        else if (Convert.ToInt32(this.m_customEffectInfo.customEffectSettings[(8 * j) + k].strGroup_Reactive) != 0)
                        {
                            Convert.ToInt32(this.m_customEffectInfo.customEffectSettings[(8 * j) + k].strGroup_Reactive);
                        }
                        else if (Convert.ToInt32(this.m_customEffectInfo.customEffectSettings[(8 * j) + k].strGroup_Starrynight) != 0)
                        {
                            Convert.ToInt32(this.m_customEffectInfo.customEffectSettings[(8 * j) + k].strGroup_Starrynight);
                        }
                        else if (Convert.ToInt32(this.m_customEffectInfo.customEffectSettings[(8 * j) + k].strGroup_Quicksand) != 0)
                        {
                            Convert.ToInt32(this.m_customEffectInfo.customEffectSettings[(8 * j) + k].strGroup_Quicksand);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns lvEffect's selected text into an effect number. It tests in a fixed order whether
        /// the text contains each effect name in the current language (MainPage.LANGUAGECODE), and
        /// the first match wins. Test order matters if one localized name appears inside another
        /// entry's text. Needs a selection, since a null SelectedValue throws on ToString.
        /// </summary>
        private int m_Effect()
        {
            string strStatic = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Static");
            string strBreathing = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Breathing");
            string strColorCycle = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Color Cycle");
            string strWave = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Wave");
            string strRipple = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Ripple");
            string strReactive = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Reactive");
            string strStarryNight = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Starry Night");
            string strQuicksand = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Quicksand");
            string strCurrent = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Current");
            string strRainDrop = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Rain Drop");
            // Example: with English names, text "Ripple 1" fails the Static, Breathing, Color
            // Cycle and Wave tests and returns 5.
            if (this.lvEffect.SelectedValue.ToString().Contains(strStatic))
            {
                return 0;
            }
            if (this.lvEffect.SelectedValue.ToString().Contains(strBreathing))
            {
                return 1;
            }
            if (this.lvEffect.SelectedValue.ToString().Contains(strColorCycle))
            {
                return 2;
            }
            // The numbers do not follow the test order: Wave is 4 and Ripple 5, while Reactive,
            // tested after them, returns 3.
            if (this.lvEffect.SelectedValue.ToString().Contains(strWave))
            {
                return 4;
            }
            if (this.lvEffect.SelectedValue.ToString().Contains(strRipple))
            {
                return 5;
            }
            if (this.lvEffect.SelectedValue.ToString().Contains(strReactive))
            {
                return 3;
            }
            if (this.lvEffect.SelectedValue.ToString().Contains(strStarryNight))
            {
                return 6;
            }
            if (this.lvEffect.SelectedValue.ToString().Contains(strQuicksand))
            {
                return 7;
            }
            if (this.lvEffect.SelectedValue.ToString().Contains(strCurrent))
            {
                return 8;
            }
            if (this.lvEffect.SelectedValue.ToString().Contains(strRainDrop))
            {
                return 9;
            }
            // With no name matching, the result is 0, the same as Static, so callers cannot tell
            // the two apart.
            return 0;
        }

        /// <summary>
        /// Paints the Wave slider's color bar with one of six preset gradients chosen by iSelected
        /// (0 to 5); other values do nothing. Each case calls CreateRadioBtn with the given color
        /// and appends stops to linearBrush[iSelected]. It then fills the RectSlider part of
        /// sliderColorBar_Wave's template with that brush.
        /// </summary>
        private void ColorPatternSlide(int iSelected, byte bColorR, byte bColorG, byte bColorB, double dpCavas)
        {
            switch (iSelected)
            {
                // Only cases 0 and 1 call SaveColorSliderInfo, always under this.count with
                // position 0.0.
                case 0:
                    this.CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
                    // GradientStops.Add appends, so these stops join any the brush already holds,
                    // and a repeat call for the same pattern adds another set. Pattern 0 runs from
                    // white at 0.5 to dark gray at 1.0.
                    this.linearBrush[0].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xff, 0xff, 0xff), 0.5));
                    this.linearBrush[0].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0x4e, 0x4e, 0x4e), 1.0));
                    // FindName only finds the part after the slider's template is applied. Before
                    // that it returns null, the cast gives null and setting Fill throws. this.rect
                    // is a shared field that each case in both methods overwrites.
                    this.rect = this.sliderColorBar_Wave.Template.FindName("RectSlider", this.sliderColorBar_Wave) as Rectangle;
                    this.rect.Fill = this.linearBrush[0];
                    this.SaveColorSliderInfo(this.count, bColorR, bColorG, bColorB, 0.0);
                    break;

                case 1:
                    this.CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
                    // Pattern 1 uses three stops near thirds (0.32, 0.64, 1.0).
                    this.linearBrush[1].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xfe, 190, 0x3f), 0.32));
                    this.linearBrush[1].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xfe, 0x3f, 0x7d), 0.64));
                    this.linearBrush[1].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xf9, 0x1d, 0x1d), 1.0));
                    this.rect = this.sliderColorBar_Wave.Template.FindName("RectSlider", this.sliderColorBar_Wave) as Rectangle;
                    this.SaveColorSliderInfo(this.count, bColorR, bColorG, bColorB, 0.0);
                    this.rect.Fill = this.linearBrush[1];
                    break;

                case 2:
                    this.CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
                    // Pattern 2 uses four stops at quarters; the outer two share one color and the
                    // middle two another.
                    this.linearBrush[2].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xfe, 0x4a, 0x3f), 0.25));
                    this.linearBrush[2].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0, 220, 0xff), 0.5));
                    this.linearBrush[2].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0, 220, 0xff), 0.75));
                    this.linearBrush[2].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xfe, 0x4a, 0x3f), 1.0));
                    this.rect = this.sliderColorBar_Wave.Template.FindName("RectSlider", this.sliderColorBar_Wave) as Rectangle;
                    this.rect.Fill = this.linearBrush[2];
                    break;

                case 3:
                    this.CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
                    // Pattern 3 alternates two colors at steps of 0.2 across five stops.
                    this.linearBrush[3].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xf1, 0xff, 0), 0.2));
                    this.linearBrush[3].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xff, 0, 0xed), 0.4));
                    this.linearBrush[3].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xf1, 0xff, 0), 0.6));
                    this.linearBrush[3].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xff, 0, 0xed), 0.8));
                    this.linearBrush[3].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xf1, 0xff, 0), 1.0));
                    this.rect = this.sliderColorBar_Wave.Template.FindName("RectSlider", this.sliderColorBar_Wave) as Rectangle;
                    this.rect.Fill = this.linearBrush[3];
                    break;

                case 4:
                    this.CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
                    // Pattern 4 uses six stops near sixths, mirrored around the middle so the bar
                    // ends on the color it starts with.
                    this.linearBrush[4].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xff, 0, 0x91), 0.16));
                    this.linearBrush[4].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(140, 0, 0xff), 0.33));
                    this.linearBrush[4].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0x4b, 0, 0xd9), 0.5));
                    this.linearBrush[4].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0x4b, 0, 0xd9), 0.66));
                    this.linearBrush[4].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(140, 0, 0xff), 0.83));
                    this.linearBrush[4].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xff, 0, 0x91), 1.0));
                    this.rect = this.sliderColorBar_Wave.Template.FindName("RectSlider", this.sliderColorBar_Wave) as Rectangle;
                    this.rect.Fill = this.linearBrush[4];
                    break;

                case 5:
                    this.CreateRadioBtn(iSelected, bColorR, bColorG, bColorB);
                    // Pattern 5 uses seven stops near multiples of 1/7 (1/7 ≈ 0.142, 2/7 ≈ 0.286),
                    // with the same color first and last.
                    this.linearBrush[5].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xff, 0, 13), 0.142));
                    this.linearBrush[5].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xf5, 0, 0xff), 0.286));
                    this.linearBrush[5].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0, 6, 0xff), 0.429));
                    this.linearBrush[5].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0, 250, 0xff), 0.571));
                    this.linearBrush[5].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(1, 0xff, 0), 0.714));
                    this.linearBrush[5].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xff, 0xf6, 0), 0.857));
                    this.linearBrush[5].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xff, 0, 13), 1.0));
                    this.rect = this.sliderColorBar_Wave.Template.FindName("RectSlider", this.sliderColorBar_Wave) as Rectangle;
                    this.rect.Fill = this.linearBrush[5];
                    break;
            }
        }

        /// <summary>
        /// Ripple counterpart of ColorPatternSlide, with the same six gradients and offsets. It
        /// uses CreateRadioBtn_Ripple, linearBrush_Ripple and sliderColorBar_Ripple, but shares
        /// this.rect, this.count and SaveColorSliderInfo with the Wave version. The two pattern
        /// tables therefore match stop for stop, and a change to one leaves them different unless
        /// both are edited.
        /// </summary>
        private void ColorPatternSlide_Ripple(int iSelected, byte bColorR, byte bColorG, byte bColorB, double dpCavas)
        {
            switch (iSelected)
            {
                // As in the Wave version, cases 0 and 1 save slider info; cases 2 to 5 only paint.
                case 0:
                    this.CreateRadioBtn_Ripple(iSelected, bColorR, bColorG, bColorB);
                    // Stops are appended to linearBrush_Ripple[0], separate from the Wave brushes,
                    // so painting one slider leaves the other's brush untouched.
                    this.linearBrush_Ripple[0].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xff, 0xff, 0xff), 0.5));
                    this.linearBrush_Ripple[0].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0x4e, 0x4e, 0x4e), 1.0));
                    // Same template lookup rule as for the Wave slider: the Ripple slider's
                    // template must be applied, or the null cast makes the Fill assignment throw.
                    this.rect = this.sliderColorBar_Ripple.Template.FindName("RectSlider", this.sliderColorBar_Ripple) as Rectangle;
                    this.rect.Fill = this.linearBrush_Ripple[0];
                    this.SaveColorSliderInfo(this.count, bColorR, bColorG, bColorB, 0.0);
                    break;

                case 1:
                    this.CreateRadioBtn_Ripple(iSelected, bColorR, bColorG, bColorB);
                    this.linearBrush_Ripple[1].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xfe, 190, 0x3f), 0.32));
                    this.linearBrush_Ripple[1].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xfe, 0x3f, 0x7d), 0.64));
                    this.linearBrush_Ripple[1].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xf9, 0x1d, 0x1d), 1.0));
                    this.rect = this.sliderColorBar_Ripple.Template.FindName("RectSlider", this.sliderColorBar_Ripple) as Rectangle;
                    // SaveColorSliderInfo receives this.count, the same counter used for the Wave
                    // slider, so both sliders save under whatever count is current.
                    this.SaveColorSliderInfo(this.count, bColorR, bColorG, bColorB, 0.0);
                    this.rect.Fill = this.linearBrush_Ripple[1];
                    break;

                case 2:
                    this.CreateRadioBtn_Ripple(iSelected, bColorR, bColorG, bColorB);
                    // Same four quarter-spaced stops as Wave pattern 2.
                    this.linearBrush_Ripple[2].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xfe, 0x4a, 0x3f), 0.25));
                    this.linearBrush_Ripple[2].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0, 220, 0xff), 0.5));
                    this.linearBrush_Ripple[2].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0, 220, 0xff), 0.75));
                    this.linearBrush_Ripple[2].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xfe, 0x4a, 0x3f), 1.0));
                    this.rect = this.sliderColorBar_Ripple.Template.FindName("RectSlider", this.sliderColorBar_Ripple) as Rectangle;
                    this.rect.Fill = this.linearBrush_Ripple[2];
                    break;

                case 3:
                    this.CreateRadioBtn_Ripple(iSelected, bColorR, bColorG, bColorB);
                    // Same five alternating stops as Wave pattern 3.
                    this.linearBrush_Ripple[3].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xf1, 0xff, 0), 0.2));
                    this.linearBrush_Ripple[3].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xff, 0, 0xed), 0.4));
                    this.linearBrush_Ripple[3].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xf1, 0xff, 0), 0.6));
                    this.linearBrush_Ripple[3].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xff, 0, 0xed), 0.8));
                    this.linearBrush_Ripple[3].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xf1, 0xff, 0), 1.0));
                    this.rect = this.sliderColorBar_Ripple.Template.FindName("RectSlider", this.sliderColorBar_Ripple) as Rectangle;
                    this.rect.Fill = this.linearBrush_Ripple[3];
                    break;

                case 4:
                    this.CreateRadioBtn_Ripple(iSelected, bColorR, bColorG, bColorB);
                    // Same six mirrored stops as Wave pattern 4.
                    this.linearBrush_Ripple[4].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xff, 0, 0x91), 0.16));
                    this.linearBrush_Ripple[4].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(140, 0, 0xff), 0.33));
                    this.linearBrush_Ripple[4].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0x4b, 0, 0xd9), 0.5));
                    this.linearBrush_Ripple[4].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0x4b, 0, 0xd9), 0.66));
                    this.linearBrush_Ripple[4].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(140, 0, 0xff), 0.83));
                    this.linearBrush_Ripple[4].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xff, 0, 0x91), 1.0));
                    this.rect = this.sliderColorBar_Ripple.Template.FindName("RectSlider", this.sliderColorBar_Ripple) as Rectangle;
                    this.rect.Fill = this.linearBrush_Ripple[4];
                    break;

                case 5:
                    this.CreateRadioBtn_Ripple(iSelected, bColorR, bColorG, bColorB);
                    // Same seven stops near multiples of 1/7 as Wave pattern 5, starting and
                    // ending on one color.
                    this.linearBrush_Ripple[5].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xff, 0, 13), 0.142));
                    this.linearBrush_Ripple[5].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xf5, 0, 0xff), 0.286));
                    this.linearBrush_Ripple[5].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0, 6, 0xff), 0.429));
                    this.linearBrush_Ripple[5].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0, 250, 0xff), 0.571));
                    this.linearBrush_Ripple[5].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(1, 0xff, 0), 0.714));
                    this.linearBrush_Ripple[5].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xff, 0xf6, 0), 0.857));
                    this.linearBrush_Ripple[5].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0xff, 0, 13), 1.0));
                    this.rect = this.sliderColorBar_Ripple.Template.FindName("RectSlider", this.sliderColorBar_Ripple) as Rectangle;
                    this.rect.Fill = this.linearBrush_Ripple[5];
                    break;
            }
        }
    }
}
