/*
 * Handles selection changes on two effect lists. Choosing an entry in lvAddEffect appends a new
 * effect row to lvEffect, or replaces the selected row, and fills in default control values for
 * that effect. Selecting a row in lvEffect loads that effect's settings into the editing controls.
 * The add path keeps customEffectIndexList, effectuse, lvEffect.Items and m_settings aligned by
 * position, so the same index is used to read each row's Setting. After adding, the code selects
 * the target row in lvEffect, which reaches the lvEffect branch if this handler is also wired to
 * lvEffect, as the sender check implies. Any exception is caught and written to debug output.
 */
#region

using System;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Management;
using System.Windows;

#endregion

namespace X801
{
    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : System.Windows.Controls.UserControl
    {
        #region SelectionChanged事件

        /// <summary>
        /// The method branches on which list raised the event. A sender that is neither list only
        /// sets the colour-picker flag.
        /// </summary>
        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // This flag is set before any early return, so even an ignored selection leaves
                // m_bColorPicker true.
                Lighting.getInstance().m_bColorPicker = true;

                #region Setting中的effect list

                if (sender == lvAddEffect)
                {
                    // An empty list, or a cleared selection (SelectedIndex -1, as after
                    // Item.IsSelected is set to false below), stops here before effectuse is
                    // indexed.
                    if (!(lvAddEffect.Items.Count > 0)) return;
                    if (lvAddEffect.SelectedIndex < 0) return;

                    // The group count is read from the profile INI on every add. A non-numeric
                    // value throws inside Convert.ToInt32 and ends up in the catch block.
                    int tmpCount = System.Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Group Listview Count"));
                    int j = lvEffect.Items.Count;
                    // An entry already in use cannot be added again. Entry 0 is exempt and may be
                    // added any number of times.
                    if (effectuse[lvAddEffect.SelectedIndex] == true && lvAddEffect.SelectedIndex != 0) return;
                    // After a save, adding stops once effectcount reaches the INI count. For
                    // example, with saveflag true, tmpCount 3 and effectcount 3, the handler
                    // returns.
                    if (saveflag == true && effectcount == tmpCount) return;

                    // The entry is marked used before the list positions change, so a re-entrant
                    // call for the same entry is refused by the check above.
                    effectuse[lvAddEffect.SelectedIndex] = true;
                    // The list position is remapped to the protocol effect number: 3 becomes 4, 4
                    // becomes 5 and 5 becomes 3, and the other positions are kept. Because the
                    // checks form an else-if chain, 3 becomes 4 and stops there instead of moving
                    // on to 5.
                    ProtocolDefine.iEffect = lvAddEffect.SelectedIndex;
                    if (ProtocolDefine.iEffect == 0) ProtocolDefine.iEffect = 0;
                    else if (ProtocolDefine.iEffect == 3) ProtocolDefine.iEffect++;
                    else if (ProtocolDefine.iEffect == 4) ProtocolDefine.iEffect++;
                    else if (ProtocolDefine.iEffect == 5) ProtocolDefine.iEffect = ProtocolDefine.iEffect - 2;
                    // A fresh Setting with default values is created. It is only stored in append
                    // mode.
                    Customize_Effect.Setting newsetting = new Customize_Effect.Setting();
                    // The target row is computed before lvEffect changes. In append mode it is the
                    // old Count, which is the index of the row about to be added: with 2 rows the
                    // target is 2, the new third row. In replace mode it is the currently selected
                    // row.
                    int iTargetIndex = m_bDotSetEffect ? lvEffect.Items.Count : lvEffect.SelectedIndex;
                    // When m_bDotSetEffect is true a row is appended. When it is false the
                    // selected row is replaced, and the flag is then set back to append mode.
                    if (m_bDotSetEffect == true)
                    {
                        // These four appends keep customEffectIndexList, lvEffect.Items and
                        // m_settings at the same length, so index i in each refers to the same
                        // effect row. effectcount counts the rows added.
                        customEffectIndexList.Add(lvAddEffect.SelectedIndex);
                        ListViewItem lvi1 = new ListViewItem();
                        lvi1.Content = EFFECT[lvAddEffect.SelectedIndex];
                        lvEffect.Items.Add(lvi1);
                        m_settings.Add(newsetting);
                        effectcount++;
                        // Append mode passes 0 to AddColorPicker, while replace mode passes the
                        // replaced row's index.
                        AddColorPicker(lvAddEffect, 0);
                    }
                    else
                    {
                        // This records which lvAddEffect entry occupied the row, so it can be
                        // released after the replacement.
                        int index = customEffectIndexList[lvEffect.SelectedIndex];
                        // The row index is captured here so the later AddColorPicker call does not
                        // depend on lvEffect's selection after its item has been replaced.
                        int iSelectedLvEffect = lvEffect.SelectedIndex;
                        customEffectIndexList[lvEffect.SelectedIndex] = lvAddEffect.SelectedIndex;
                        // The replaced row holds a plain string, while appended rows hold
                        // ListViewItem objects. Code that reads lvEffect.Items must handle both
                        // types.
                        lvEffect.Items[lvEffect.SelectedIndex] = EFFECT[lvAddEffect.SelectedIndex];
                        AddColorPicker(lvAddEffect, iSelectedLvEffect);
                        // The entry that was displaced is re-enabled and marked unused, so it can
                        // be picked again.
                        ListViewItem SetEnableItem = (ListViewItem)lvAddEffect.Items[index];
                        SetEnableItem.IsEnabled = true;
                        effectuse[index] = false;
                        m_bDotSetEffect = true;
                    }
                    // The chosen entry is disabled in the picker unless its text contains the
                    // localized "Static" name, so a Static entry stays selectable.
                    ListViewItem Item = (ListViewItem)lvAddEffect.Items[lvAddEffect.SelectedIndex];
                    if (!lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Static")))
                    {
                        Item.IsEnabled = false;
                    }
                    // The text is captured before the item is deselected. Deselecting clears
                    // SelectedValue and raises this handler again, and that second call returns at
                    // the SelectedIndex check.
                    string value = lvAddEffect.SelectedValue.ToString();
                    Item.IsSelected = false;
                    // The picker is swapped back to the effect list, and the target row is
                    // selected so that m_settings[lvEffect.SelectedIndex] below refers to the new
                    // or replaced row.
                    lvAddEffect.Visibility = Visibility.Hidden;
                    lvEffect.Visibility = Visibility.Visible;
                    lvEffect.SelectedIndex = iTargetIndex;
                    // The effect is identified by substring matches against localized names, and
                    // the first match wins. If one localized name contains another, the order of
                    // this chain decides which branch runs.
                    if (value.Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Starry Night")))
                    {
                        RBtnStarryNightBrightness_100.IsChecked = true;
                        RbtnSpeedMedium_DURATION_StarryNight.IsChecked = true;
                        RbtnOff_SkyStarryNight.IsChecked = true;
                        RbtnSingle_StarsStarryNight.IsChecked = true;
                        // Each swatch is the "Rect" element inside a radio button's template. If
                        // FindName returns nothing, the `as` cast gives null and the Fill
                        // assignment throws into the catch. Convert.ToByte throws for component
                        // values outside 0–255.
                        Rectangle rectangle = RbtnSingleColor_StarsStarryNight_Sky.Template.FindName("Rect", RbtnSingleColor_StarsStarryNight_Sky) as Rectangle;
                        rectangle.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb((System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Sky[0])), (System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Sky[1])), (System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Sky[2]))));
                        rectangle = RbtnSingleColor_StarsStarryNight_Stars.Template.FindName("Rect", RbtnSingleColor_StarsStarryNight_Stars) as Rectangle;
                        rectangle.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb((System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[0])), (System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[1])), (System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[2]))));
                        rectangle = RbtnDoubleColor01_StarsStarryNight.Template.FindName("Rect", RbtnDoubleColor01_StarsStarryNight) as Rectangle;
                        rectangle.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb((System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[0])), (System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[1])), (System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[2]))));

                        rectangle = RbtnDoubleColor02_StarsStarryNight.Template.FindName("Rect", RbtnDoubleColor02_StarsStarryNight) as Rectangle;
                        rectangle.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb((System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[0])), (System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[1])), (System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[2]))));
                    }
                    else if (value.Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Quicksand")))
                    {
                        // Quicksand resets its direction and paints six swatches from the row's
                        // six stored RGB triples, each triple indexed [0], [1], [2].
                        RbtnDiractionDown_Quicksand.IsChecked = true;
                        Rectangle rectangle = RbtnQuicksand_Color1.Template.FindName("Rect", RbtnQuicksand_Color1) as Rectangle;
                        rectangle.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb((System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor01[0])), (System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor01[1])), (System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor01[2]))));
                        rectangle = RbtnQuicksand_Color2.Template.FindName("Rect", RbtnQuicksand_Color2) as Rectangle;
                        rectangle.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb((System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor02[0])), (System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor02[1])), (System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor02[2]))));
                        rectangle = RbtnQuicksand_Color3.Template.FindName("Rect", RbtnQuicksand_Color3) as Rectangle;
                        rectangle.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb((System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor03[0])), (System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor03[1])), (System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor03[2]))));
                        rectangle = RbtnQuicksand_Color4.Template.FindName("Rect", RbtnQuicksand_Color4) as Rectangle;
                        rectangle.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb((System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor04[0])), (System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor04[1])), (System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor04[2]))));
                        rectangle = RbtnQuicksand_Color5.Template.FindName("Rect", RbtnQuicksand_Color5) as Rectangle;
                        rectangle.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb((System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor05[0])), (System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor05[1])), (System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor05[2]))));
                        rectangle = RbtnQuicksand_Color6.Template.FindName("Rect", RbtnQuicksand_Color6) as Rectangle;
                        rectangle.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb((System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor06[0])), (System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor06[1])), (System.Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor06[2]))));
                    }
                    else if (value.Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Wave")))
                    {
                        // Wave is reset to full brightness, medium speed and width, left direction
                        // and single colour, and colour pattern entry 4 is preselected.
                        RBtnWaveBrightness_100.IsChecked = true;
                        RbtnSpeedMedium_Wave.IsChecked = true;
                        RbtnWidthMedium_Wave.IsChecked = true;
                        RbtnDiractionLeft_Wave.IsChecked = true;
                        RbtnSingle_Wave.IsChecked = true;
                        cbColorPattern_Wave.SelectedIndex = 4;
                    }
                    else if (value.Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Ripple")))
                    {

                        // Ripple gets the same defaults as Wave except for direction, which is not
                        // reset here.
                        RBtnRippleBrightness_100.IsChecked = true;
                        RbtnSpeedMedium_Ripple.IsChecked = true;
                        RbtnWidthMedium_Ripple.IsChecked = true;
                        RbtnSingle_Ripple.IsChecked = true;
                        cbColorPattern_Ripple.SelectedIndex = 4;
                    }
                    else if (value.Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Breathing")))
                    {
                        // Unlike Starry Night and Quicksand, Breathing sets fixed swatch
                        // backgrounds: red for the single and first double colour, magenta for the
                        // second.
                        RbtnSingle_Breathing.IsChecked = true;
                        RBtnBreathingBrightness_100.IsChecked = true;
                        RbtnSpeedMedium_DURATION_Breathing.IsChecked = true;
                        RbtnSingleColor_Breathing.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0xFF, 0x00, 0x00));
                        RbtnDoubleColor01_Breathing.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0xFF, 0x00, 0x00));
                        RbtnDoubleColor02_Breathing.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0xFF, 0x00, 0xFF));
                    }
                    else if (value.Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Reactive")))
                    {
                        // Reactive uses the same fixed swatch colours as Breathing.
                        RbtnSingle_Reactive.IsChecked = true;
                        RBtnReactiveBrightness_100.IsChecked = true;
                        RbtnSpeedMedium_DURATION_Reactive.IsChecked = true;
                        RbtnSingleColor_Reactive.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0xFF, 0x00, 0x00));
                        RbtnDoubleColor01_Reactive.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0xFF, 0x00, 0x00));
                        RbtnDoubleColor02_Reactive.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0xFF, 0x00, 0xFF));
                    }
                    else if (value.Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Current")))
                    {
                        // Current and Rain Drop reset the sky to off and the stars to single
                        // colour, and paint fixed backgrounds on the Background property rather
                        // than on a template's "Rect".
                        RBtnCurrentBrightness_100.IsChecked = true;
                        RbtnSpeedMedium_DURATION_Current.IsChecked = true;
                        RbtnOff_SkyCurrent.IsChecked = true;
                        RbtnSingle_StarsCurrent.IsChecked = true;

                        RbtnSingleColor_StarsCurrent_Sky.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0xFF, 0x00, 0x00));
                        RbtnSingleColor_StarsCurrent_Stars.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0xFF, 0x00, 0x00));
                        RbtnDoubleColor01_StarsCurrent.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0xFF, 0x00, 0x00));
                        RbtnDoubleColor02_StarsCurrent.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0xFF, 0x00, 0xFF));
                    }
                    else if (value.Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Rain Drop")))
                    {
                        RBtnRainDropBrightness_100.IsChecked = true;
                        RbtnSpeedMedium_DURATION_RainDrop.IsChecked = true;
                        RbtnOff_SkyRainDrop.IsChecked = true;
                        RbtnSingle_StarsRainDrop.IsChecked = true;
                        RbtnSingleColor_StarsRainDrop_Sky.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0xFF, 0x00, 0x00));
                        RbtnSingleColor_StarsRainDrop_Stars.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0xFF, 0x00, 0x00));
                        RbtnDoubleColor01_StarsRainDrop.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0xFF, 0x00, 0x00));
                        RbtnDoubleColor02_StarsRainDrop.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0xFF, 0x00, 0xFF));
                    }
                    else if (value.Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Color Cycle")))
                    {
                        // Color Cycle only resets brightness and speed and has no colour swatches.
                        RBtnColorCycleBrightness_100.IsChecked = true;
                        rbSpeed_Normal_ColorCycle.IsChecked = true;
                    }
                    // Save is enabled after any successful add or replace.
                    btnSave.IsEnabled = true;

                }
                #endregion

                #region Setting中的lvEffect
                else if (sender == lvEffect)
                {
                    // An empty list or a missing selection, such as during an item replacement,
                    // stops here.
                    if (!(lvEffect.Items.Count > 0)) return;
                    if (lvEffect.SelectedItem == null) return;
                    btnSave.IsEnabled = true;
                    // ckKeyCheck runs on every accepted lvEffect selection, and iKeyCheckCount
                    // counts those runs.
                    ckKeyCheck();
                    iKeyCheckCount++;

                    // SelectedValue is the selected item here. For a ListViewItem row, ToString
                    // includes its content text. For a string row it is the text itself. Either
                    // way the localized name can be matched.
                    if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Static")))
                    {
                        GradientSlider();
                        // Each branch stores a per-row effect id and passes the same number to
                        // ShowEffect and LoadSettings: Static 0, Breathing 1, Color Cycle 2,
                        // Reactive 3, Wave 4, Ripple 5, Starry Night 6, Quicksand 7, Current 8,
                        // Rain Drop 9.
                        m_iEffectId[lvEffect.SelectedIndex] = 0;
                        ShowEffect(0);
                        if (m_bLoadStatic == true)
                        {
                            // When a Static profile is being loaded, its brightness is copied into
                            // this row's Setting before LoadSettings reads it. A brightness above
                            // 255 throws in Convert.ToByte.
                            m_settings[lvEffect.SelectedIndex].byteBrightness = System.Convert.ToByte(iBrightness);
                        }
                        // m_bStaticColor is cleared before LoadSettings. The HSL parameters are
                        // then derived from the Static RGB sliders after loading, so they match
                        // the loaded colour.
                        m_bStaticColor = false;
                        LoadSettings(0);
                        SetHSLParamsFromRGB(System.Convert.ToInt32(ucColorR_Static.getValue()), System.Convert.ToInt32(ucColorG_Static.getValue()), System.Convert.ToInt32(ucColorB_Static.getValue()));

                    }
                    else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Breathing")))
                    {
                        GradientSlider();
                        m_iEffectId[lvEffect.SelectedIndex] = 1;
                        ShowEffect(1);
                        if (m_bLoadBreathing == true)
                        {
                            // Random takes priority over single/double. An iSingleDouble value
                            // other than 0 or 1 leaves all three buttons unchanged.
                            if (iRandom == 1) RbtnRandom_Breathing.IsChecked = true;
                            else if (iSingleDouble == 0) RbtnSingle_Breathing.IsChecked = true;
                            else if (iSingleDouble == 1) RbtnDouble_Breathing.IsChecked = true;
                            m_settings[lvEffect.SelectedIndex].byteBrightness = System.Convert.ToByte(iBrightness);
                            // The profile entry is located at 8 * load_i + load_j. For example,
                            // load_i 1 and load_j 2 read entry 10. Its speed text is converted
                            // with Convert.ToByte, so non-numeric text throws into the catch.
                            m_settings[lvEffect.SelectedIndex].iSpeed = System.Convert.ToByte(m_customEffectInfo.customEffectSettings[8 * (load_i) + load_j].strSpeed);
                            m_settings[lvEffect.SelectedIndex].iTypeRandom = System.Convert.ToByte(m_customEffectInfo.customEffectSettings[8 * (load_i) + load_j].strColor_Random);
                        }
                        LoadSettings(1);
                    }
                    else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Color Cycle")))
                    {
                        GradientSlider();
                        m_iEffectId[lvEffect.SelectedIndex] = 2;
                        ShowEffect(2);
                        if (m_bLoadColorCycle == true)
                        {
                            m_settings[lvEffect.SelectedIndex].byteBrightness = System.Convert.ToByte(iBrightness);
                            m_settings[lvEffect.SelectedIndex].iSpeed = System.Convert.ToByte(m_customEffectInfo.customEffectSettings[8 * (load_i) + load_j].strSpeed);
                        }
                        LoadSettings(2);
                    }
                    else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Wave")))
                    {
                        // An all-zero colour on the Wave sliders is replaced with red (255, 0, 0)
                        // before GradientSlider runs, so the slider gradients never start from
                        // black.
                        if (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0)
                        {
                            ucColorR_Wave.setValue(255);
                            ucColorG_Wave.setValue(0);
                            ucColorB_Wave.setValue(0);
                        }
                        GradientSlider();
                        m_iEffectId[lvEffect.SelectedIndex] = 4;
                        ShowEffect(4);

                        if (m_bLoadWave == true)
                        {
                            if (iRandom == 0) RbtnSingle_Wave.IsChecked = true;
                            else RbtnRandom_Wave.IsChecked = true;

                            // The stored colour pattern is restored before the loaded speed,
                            // direction, brightness and width are copied into the row's Setting.
                            ColorPattern_LoadProfile(iColorPatternRbtnCount, iColorPatternIndex);
                       
                            m_settings[lvEffect.SelectedIndex].iSpeed = iSpeed_Wave;
                            m_settings[lvEffect.SelectedIndex].byteDirection = System.Convert.ToByte(iDirection);
                            m_settings[lvEffect.SelectedIndex].byteBrightness = System.Convert.ToByte(iBrightness);
                            m_settings[lvEffect.SelectedIndex].byteWidth = System.Convert.ToByte(iWidth);
                        }
                        LoadSettings(4);
                    }
                    else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Ripple")))
                    {
                        // Ripple applies the same all-zero-to-red rule as Wave.
                        if (ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0)
                        {
                            ucColorR_Ripple.setValue(255);
                            ucColorG_Ripple.setValue(0);
                            ucColorB_Ripple.setValue(0);
                        }

                        GradientSlider();
                        m_iEffectId[lvEffect.SelectedIndex] = 5;
                        ShowEffect(5);

                        if (m_bLoadRipple == true)
                        {
                            // Ripple restores the colour pattern before setting the single/random
                            // buttons, which is the reverse of Wave's order.
                            ColorPattern_LoadProfile(iColorPatternRbtnCount, iColorPatternIndex);
                        
                            if (iRandom == 0) RbtnSingle_Ripple.IsChecked = true;
                            else RbtnRandom_Ripple.IsChecked = true;
                            m_settings[lvEffect.SelectedIndex].iSpeed = iSpeed_Ripple;
                            m_settings[lvEffect.SelectedIndex].byteDirection = System.Convert.ToByte(iDirection);
                            m_settings[lvEffect.SelectedIndex].byteBrightness = System.Convert.ToByte(iBrightness);
                            m_settings[lvEffect.SelectedIndex].byteWidth = System.Convert.ToByte(iWidth);
                        }
                        LoadSettings(5);
                    }
                    else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Reactive")))
                    {
                        GradientSlider();
                        m_iEffectId[lvEffect.SelectedIndex] = 3;
                        ShowEffect(3);

                        if (m_bLoadReactive == true)
                        {
                            // Reactive follows the same random-first button rule and the same
                            // profile-entry indexing as Breathing.
                            if (iRandom == 1) RbtnRandom_Reactive.IsChecked = true;
                            else if (iSingleDouble == 0) RbtnSingle_Reactive.IsChecked = true;
                            else if (iSingleDouble == 1) RbtnDouble_Reactive.IsChecked = true;
                            m_settings[lvEffect.SelectedIndex].byteBrightness = System.Convert.ToByte(iBrightness);
                            m_settings[lvEffect.SelectedIndex].iSpeed = System.Convert.ToByte(m_customEffectInfo.customEffectSettings[8 * (load_i) + load_j].strSpeed);
                            m_settings[lvEffect.SelectedIndex].iTypeRandom = System.Convert.ToByte(m_customEffectInfo.customEffectSettings[8 * (load_i) + load_j].strColor_Random);
                        }
                        LoadSettings(3);
                    }
                    else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Starry Night")))
                    {
                        GradientSlider();
                        m_iEffectId[lvEffect.SelectedIndex] = 6;
                        ShowEffect(6);
                        if (m_bLoadStarrynight == true)
                        {
                            // A sky switch of 0 selects the single sky colour and 1 turns the sky
                            // off. Other values leave both buttons unchanged.
                            if (iStarryswitch_Sky == 0) RbtnSingle_SkyStarryNight.IsChecked = true;
                            else if (iStarryswitch_Sky == 1) RbtnOff_SkyStarryNight.IsChecked = true;
                            if (iRandom == 1) RbtnRandom_StarStarryNight.IsChecked = true;
                            else if (iSingleDouble == 0) RbtnSingle_StarsStarryNight.IsChecked = true;
                            else if (iSingleDouble == 1) RbtnDouble_StarsStarryNight.IsChecked = true;
                            m_settings[lvEffect.SelectedIndex].byteBrightness = System.Convert.ToByte(iBrightness);
                            // The sky switch and random flag are stored as the row's type-3 and
                            // type-4 values, alongside Starry Night's own speed.
                            m_settings[lvEffect.SelectedIndex].iType3_SkyOnOrSkyOff = iStarryswitch_Sky;
                            m_settings[lvEffect.SelectedIndex].iType4_StarOnOrRandom = iRandom;
                            m_settings[lvEffect.SelectedIndex].iSpeed = iSpeed_Starrynight;
                        }
                        LoadSettings(6);
                    }
                    else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Quicksand")))
                    {
                        GradientSlider();
                        m_iEffectId[lvEffect.SelectedIndex] = 7;
                        ShowEffect(7);
                        if (m_bLoadQuicksand == true)
                        {
                            // Clearing the button first means that setting it true afterwards is a
                            // real change, which raises Checked even if it was already checked.
                            RbtnSingle_Quicksand.IsChecked=false;
                            if (iRandom == 0) RbtnSingle_Quicksand.IsChecked = true;
                            else RbtnRandom_Quicksand.IsChecked = true;
                            m_settings[lvEffect.SelectedIndex].byteBrightness = System.Convert.ToByte(iBrightness);
                            m_settings[lvEffect.SelectedIndex].iTypeRandom = iRandom;
                            m_settings[lvEffect.SelectedIndex].iSpeed = iSpeed_Quicksand;
                            m_settings[lvEffect.SelectedIndex].byteDirection = System.Convert.ToByte(iDirection);
                        }
                        LoadSettings(7);

                    }
                    else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Current")))
                    {
                        GradientSlider();
                        m_iEffectId[lvEffect.SelectedIndex] = 8;
                        ShowEffect(8);
                        if (m_bLoadCurrent == true)
                        {
                            // Current uses the same sky and star button rules as Starry Night,
                            // with its own switch and speed fields.
                            if (iCurrentswitch_Sky == 0) RbtnSingle_SkyCurrent.IsChecked = true;
                            else if (iCurrentswitch_Sky == 1) RbtnOff_SkyCurrent.IsChecked = true;
                            if (iRandom == 1) RbtnRandom_StarCurrent.IsChecked = true;
                            else if (iSingleDouble == 0) RbtnSingle_StarsCurrent.IsChecked = true;
                            else if (iSingleDouble == 1) RbtnDouble_StarsCurrent.IsChecked = true;
                            m_settings[lvEffect.SelectedIndex].byteBrightness = System.Convert.ToByte(iBrightness);
                            m_settings[lvEffect.SelectedIndex].iType3_SkyOnOrSkyOff = iCurrentswitch_Sky;
                            m_settings[lvEffect.SelectedIndex].iType4_StarOnOrRandom = iRandom;
                            m_settings[lvEffect.SelectedIndex].iSpeed = iSpeed_Current;
                        }
                        LoadSettings(8);
                    }
                    else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Rain Drop")))
                    {
                        GradientSlider();
                        m_iEffectId[lvEffect.SelectedIndex] = 9;
                        ShowEffect(9);
                        if (m_bLoadRainDrop == true)
                        {
                            // Rain Drop uses the same sky and star button rules, with its own
                            // switch and speed fields.
                            if (iRainDropswitch_Sky == 0) RbtnSingle_SkyRainDrop.IsChecked = true;
                            else if (iRainDropswitch_Sky == 1) RbtnOff_SkyRainDrop.IsChecked = true;
                            if (iRandom == 1) RbtnRandom_StarRainDrop.IsChecked = true;
                            else if (iSingleDouble == 0) RbtnSingle_StarsRainDrop.IsChecked = true;
                            else if (iSingleDouble == 1) RbtnDouble_StarsRainDrop.IsChecked = true;
                            m_settings[lvEffect.SelectedIndex].byteBrightness = System.Convert.ToByte(iBrightness);
                            m_settings[lvEffect.SelectedIndex].iType3_SkyOnOrSkyOff = iRainDropswitch_Sky;
                            m_settings[lvEffect.SelectedIndex].iType4_StarOnOrRandom = iRandom;
                            m_settings[lvEffect.SelectedIndex].iSpeed = iSpeed_RainDrop;
                        }
                        LoadSettings(9);
                    }

                    // SetEffectArray runs after whichever branch matched, and also when no
                    // localized name matched at all.
                    if (lvEffect.SelectedIndex > -1) SetEffectArray();
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Exceptions are only logged. Any list, flag or setting changes made before the
                // throw remain in place.
                OutputDebugString("[CybeLio][Customize_Effect][OnSelectionChanged] Exception: " + ex.Message.ToString());
            }
        }

        #endregion
    }
}
