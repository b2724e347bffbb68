/*
 * Handles clicks on the custom lighting effect page's buttons through one shared handler that
 * branches on which control raised the event. The back, add, delete and save buttons manage the
 * effect groups listed in lvEffect along with parallel per-group lists of settings, color pickers
 * and RGB controls. They persist counts and effect values through IniHelper, and save hands the
 * final upload to a separate thread. The wave and ripple add and delete buttons edit a row of
 * colored radio-button stops on their pattern canvases, keeping the canvas children, the stop list
 * and the gradient brush in step. Fields such as the selected stop number, the delete flag and the
 * stop counter carry state from one click to the next.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Management;
using System.Threading;
using System.Windows.Media.Animation;

namespace ZALDENIX
{
    /// <summary>
    /// Interaction logic for Customize_Effect.xaml
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// One handler serves all of these buttons. It compares sender by reference against each
        /// known control in turn, so a sender that matches none of them falls through the whole
        /// chain and nothing happens. Only the first matching branch runs per click.
        /// </summary>
        private void OnClick(object sender, EventArgs e)
        {
            // The try covers every branch, so an exception raised midway is logged instead of
            // escaping the click event. For a failed save, the catch block can also undo the UI
            // changes the save branch made before the failure.
            try
            {
                if (sender == btnBack)
                {
                    // The running custom effect preview on the main page is stopped first, before
                    // the group data behind it is replaced.
                    MainPage.getInstance().StopCustomEffect();
                    // Replaces the whole effect array with EFFECT_SIZE new entries, which drops
                    // every group's edits made on this page. A new array of a reference type holds
                    // only null references, so the loop below must fill each slot before any code
                    // indexes into it.
                    m_protocolInfo.groupMap.effectModeData = new EffectModeData[EFFECT_SIZE];
                    for (int a = 0; a < EFFECT_SIZE; a++)
                    {
                        m_protocolInfo.groupMap.effectModeData[a] = new EffectModeData();
                    }
                    // Sends a copy-data message to the agent singleton with a fixed numeric code
                    // and the payload "0" once the local data has been reset.
                    SendDataToAgent.getInstance().SendCopyData(28681, "0");
                }
                else if (sender == btnAdd)
                {
                    // Turns on add mode and resets the selected dot index to -1 before the add
                    // list appears. Both values are instance fields, so later handlers on this
                    // page see them.
                    m_bDotSetEffect = true;
                    m_iSelectedDotIndex = -1;
                    // Moves the add list to fixed canvas coordinates (25, 364) and swaps it in for
                    // the effect list, so only one of the two lists is visible. Hidden, unlike
                    // Collapsed, keeps lvEffect's layout space reserved while it is out of view.
                    Canvas.SetLeft(lvAddEffect, 25);
                    Canvas.SetTop(lvAddEffect, 364);
                    lvEffect.Visibility = Visibility.Hidden;
                    lvAddEffect.Visibility = Visibility.Visible;
                }
                else if (sender == btnDelete)
                {
                    // With no group selected, SelectedIndex is -1 and the delete click does
                    // nothing.
                    if (lvEffect.SelectedIndex > -1)
                    {
                        // The deleted group's red, green and blue controls are set to zero while
                        // they can still be reached at the selected index. Only after that are
                        // they removed from the lists.
                        m_colorR[lvEffect.SelectedIndex].setValue(0);
                        m_colorG[lvEffect.SelectedIndex].setValue(0);
                        m_colorB[lvEffect.SelectedIndex].setValue(0);
                        // EmptyEffectArray gets the index before any list shrinks, so it still
                        // refers to the same group as lvEffect's selection.
                        EmptyEffectArray(lvEffect.SelectedIndex);
                        // m_settings, m_colorPicker and the three color lists run parallel to
                        // lvEffect's items and share its indexes. Removing the same index from
                        // each keeps them aligned. lvEffect's own item is removed last, so
                        // SelectedIndex keeps pointing at the deleted group throughout these
                        // removals.
                        m_settings.RemoveAt(lvEffect.SelectedIndex);
                        m_colorPicker.RemoveAt(lvEffect.SelectedIndex);
                        m_colorR.RemoveAt(lvEffect.SelectedIndex);
                        m_colorG.RemoveAt(lvEffect.SelectedIndex);
                        m_colorB.RemoveAt(lvEffect.SelectedIndex);

                        // Re-enables the add-list entry for the deleted group's effect type so
                        // that type can be added again. The loop stops at the first match, so at
                        // most one entry is re-enabled.
                        for (int i = 0; i < lvAddEffect.Items.Count; i++)
                        {
                            ListViewItem item = (ListViewItem)lvAddEffect.Items[i];
                            // Matching is by substring on the item text. For example, add-list
                            // content "Wave" matches a selected value whose text is "Wave" or
                            // "Wave 2". SelectedValue is still valid here because the item leaves
                            // lvEffect only a few steps later.
                            if (lvEffect.SelectedValue.ToString().Contains(item.Content.ToString()))
                            {
                                item.IsEnabled = true;
                                break;
                            }
                        }

                        // checkGamePresetDet and customEffectIndexList also use the deleted
                        // group's position. So both run while SelectedIndex still holds it, before
                        // lvEffect drops the item.
                        checkGamePresetDet(lvEffect.SelectedIndex);
                        customEffectIndexList.RemoveAt(lvEffect.SelectedIndex);
                        // Removing the selected item from lvEffect clears its selection, which is
                        // why every index-based step above had to come first.
                        lvEffect.Items.Remove(lvEffect.SelectedItem);

                        // If groups remain, the first one is selected. Example: deleting group 1
                        // of three leaves the former groups 0 and 2 at indexes 0 and 1, and index
                        // 0 becomes selected. If none remain, all ten effect parameter canvases
                        // are hidden so no editor is left showing.
                        if (lvEffect.Items.Count > 0)
                        {
                            lvEffect.SelectedIndex = 0;
                        }
                        else
                        {
                            this.Canvas_Static.Visibility = Visibility.Hidden;
                            this.Canvas_Breathing.Visibility = Visibility.Hidden;
                            this.Canvas_ColorCycle.Visibility = Visibility.Hidden;
                            this.Canvas_Wave.Visibility = Visibility.Hidden;
                            this.Canvas_Ripple.Visibility = Visibility.Hidden;
                            this.Canvas_Reactive.Visibility = Visibility.Hidden;
                            this.Canvas_StarryNight.Visibility = Visibility.Hidden;
                            this.Canvas_Quicksand.Visibility = Visibility.Hidden;
                            this.Canvas_Current.Visibility = Visibility.Hidden;
                            this.Canvas_RainDrop.Visibility = Visibility.Hidden;
                        }
                        // Stores the remaining group count as text in the custom effect profile;
                        // deleting one of three groups stores "2".
                        IniHelper.getInstance().setCEProfile("Profile", "Group Listview Count", lvEffect.Items.Count.ToString());

                        // m_bDeleteEffect is true only while EmptyCheckBoxState runs and is reset
                        // right after. Code reached during that call can therefore tell the state
                        // reset apart from an ordinary change.
                        m_bDeleteEffect = true;
                        EmptyCheckBoxState();
                        m_bDeleteEffect = false;
                    }
                }
                else if (sender == btnSave)
                {
                    // Saving with no group selected writes an empty configuration instead. The
                    // list is cleared, a single black default effect is written to the profile and
                    // sent to the device, and the handler returns early, so no loading animation
                    // or upload thread starts.
                    if (lvEffect.SelectedIndex < 0)
                    {
                        // The group count written to the profile is read after deleteLvItems has
                        // run, so it reflects the list as that call left it.
                        deleteLvItems();

                        IniHelper.getInstance().setCEProfile("Profile", "Group Listview Count", lvEffect.Items.Count.ToString());
                        EffectModeData[] effectModeData = null;
                        // setEffect gets five entries, but only the first is filled in below; the
                        // other four keep the values the EffectModeData constructor gives them.
                        effectModeData = new EffectModeData[5];

                        for (int i = 0; i < 5; i++)
                        {
                            effectModeData[i] = new EffectModeData();
                        }
                        // The default is effect 0 at Brightness_100, with speed, direction and
                        // width each set to 0xFF (255) and all three color channels at zero.
                        effectModeData[0].byteSelectedEffect = Convert.ToByte(0);
                        effectModeData[0].byteLightness = Brightness_100;
                        effectModeData[0].iSpeed = 0xFF;
                        effectModeData[0].byteDirection = 0xFF;
                        effectModeData[0].byteWidth = 0xFF;
                        effectModeData[0].byteColorR = Convert.ToByte(0);
                        effectModeData[0].byteColorG = Convert.ToByte(0);
                        effectModeData[0].byteColorB = Convert.ToByte(0);

                        // The custom effect profile is marked "2", and the same default values are
                        // copied into the general profile's Lighting and Static sections so the
                        // stored profile matches what is sent below.
                        IniHelper.getInstance().setCEProfile("Profile", "Customize Effect", "2");
                        IniHelper.getInstance().setProfile("Lighting", "Effect", "0");
                        // Numbers are stored as decimal text, so a speed of 0xFF is written as
                        // "255"; direction and width work the same way.
                        IniHelper.getInstance().setProfile("Lighting", "Speed", effectModeData[0].iSpeed.ToString());
                        IniHelper.getInstance().setProfile("Lighting", "Lightness", effectModeData[0].byteLightness.ToString());
                        // RandColor is written as "0" through Convert.ToByte(0).ToString().
                        IniHelper.getInstance().setProfile("Lighting", "RandColor", Convert.ToByte(0).ToString());
                        IniHelper.getInstance().setProfile("Lighting", "Direction", effectModeData[0].byteDirection.ToString());
                        IniHelper.getInstance().setProfile("Lighting", "Width", effectModeData[0].byteWidth.ToString());
                        // The black color goes into the Static section as three separate "0"
                        // entries for red, green and blue.
                        IniHelper.getInstance().setProfile("Static", "ColorR", effectModeData[0].byteColorR.ToString());
                        IniHelper.getInstance().setProfile("Static", "ColorG", effectModeData[0].byteColorG.ToString());
                        IniHelper.getInstance().setProfile("Static", "ColorB", effectModeData[0].byteColorB.ToString());
                        // Sends effect index 0 with the five-entry array directly on the UI
                        // thread. The return after it skips the upload path used by a normal save.
                        Interface.getInstance().setEffect(0, effectModeData);
                        return;
                    }

                    // Normal save: the loading animation is shown before the group loop. If
                    // anything below throws, the catch block hides it again.
                    loadingCEanimation.Visibility = Visibility.Visible;
                    // selectedDeviceIndex is fixed at 0, so the loop below covers every group
                    // starting with the first.
                    int selectedDeviceIndex = 0;

                    // Every slot's effect byte is first reset to 0xFF. Any slot the group loop
                    // does not overwrite then holds 0xFF instead of an effect left from an earlier
                    // edit.
                    for (int i = 0; i < EFFECT_SIZE; i++)
                    {
                        m_protocolInfo.groupMap.effectModeData[i].byteSelectedEffect = 0xFF;
                    }

                    if (lvEffect.Items.Count > selectedDeviceIndex)
                    {
                        // m_bMultiSaveflag is raised before any group is processed, so it is
                        // already set during each SetEffectGroupParameters and inifunction call in
                        // the loop.
                        m_bMultiSaveflag = true;
                        for (int j = selectedDeviceIndex; j < lvEffect.Items.Count; j++)
                        {
                            // Each group is selected in turn so that the methods called next work
                            // on that group. After the loop the last group stays selected; with
                            // three groups the passes use indexes 0, 1 and 2 and leave 2 selected.
                            lvEffect.SelectedIndex = j;
                            // m_protocolInfo is replaced with the result of
                            // SetEffectGroupParameters on every pass. inifunction then gets the
                            // profile and effect constants plus the group index j.
                            m_protocolInfo = SetEffectGroupParameters();
                            inifunction(ProtocolDefine.iProfile, ProtocolDefine.iEffect, j);
                        }
                    }
                    else
                    {
                        m_protocolInfo = SetEffectGroupParameters();
                        inifunction(ProtocolDefine.iProfile, ProtocolDefine.iEffect, lvEffect.SelectedIndex);
                    }

                    // Back and Save are disabled before the thread starts so neither can be
                    // clicked while the upload runs. If this branch throws before reaching the
                    // thread, the catch block re-enables them.
                    btnBack.IsEnabled = false;
                    btnSave.IsEnabled = false;
                    // With three groups saved, the value recorded here is 2, the index the loop
                    // left selected.
                    iSameIndex = lvEffect.SelectedIndex; //寫入記錄Index值
                    // TaskCEEvent runs on a new thread, so the click returns at once. IsBackground
                    // is not set and defaults to false. An exception inside TaskCEEvent is raised
                    // on that thread and is not caught by this handler's catch block.
                    Thread TimerThread_SetEffect = new Thread(TaskCEEvent);
                    TimerThread_SetEffect.Start();
                }
                else if (sender == BtnAdd_Wave)
                {
                    #region add PatternWaveCanvas colorbar
                    // Right after a stop deletion, with a stop selected, one radio button is
                    // appended to rebuild the list entry that the delete removed, and no position
                    // check is made. Otherwise a button is appended only when the canvas has fewer
                    // than seven stops and AddPositionCheck accepts the selected stop.
                    if (m_bDelFlag && iSelectedRadiobtn != 0)
                    {
                        // Clearing m_bDelFlag here means each delete allows only one unconditional
                        // append. m_bDelFlag is shared with the ripple buttons, so a wave delete
                        // also affects the next ripple add.
                        m_bDelFlag = false;
                        rbbtnColorBar.Add(new RadioButton { });
                    }
                    else if (PatternWaveCanvas.Children.Count < 7)
                        if (AddPositionCheck(iSelectedRadiobtn))
                            rbbtnColorBar.Add(new RadioButton { });
                    // Stops 0 through 6 are tested in order, and the first checked one anchors the
                    // new stop. Every branch takes the new button from the list at index
                    // Children.Count, which relies on the list holding one more element than the
                    // canvas has children after the append above.
                    if (rbbtnColorBar[0].IsChecked == true && PatternWaveCanvas.Children.Count < 7)
                    {
                        // AddPositionCheck is called again for this branch. When it returns false,
                        // the button is styled and sized but never positioned or added to the
                        // canvas, and only the slider refresh below runs.
                        m_bFlag = AddPositionCheck(iSelectedRadiobtn);
                        // Each stop uses the shared "rbbtnColorBar" style and is 15 wide and 20
                        // high, in every branch for both wave and ripple.
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Style = this.FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Height = 20;
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Width = 15;
                        if (m_bFlag)
                        {
                            m_bFlag = false;
                            // The new stop is placed 16 units to the right of the anchor; an
                            // anchor at left 100 puts it at 116. Position and handlers are set
                            // before the stop is added to the canvas.
                            Canvas.SetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar[0]) + 16);
                            // New stops get the same Checked and PreviewMouseDown handlers as the
                            // existing stops, so they respond to selection the same way.
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Checked += new RoutedEventHandler(OnChecked);
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown);
                            // The fill comes from the current wave red, green and blue controls.
                            // Convert.ToByte throws if any value is outside 0 to 255, and the
                            // catch block logs that failure.
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                            // The index Children.Count is read before Add runs, so it still names
                            // the new button. After Add, the new stop sits at Children.Count - 1,
                            // which is why the gradient call uses that index.
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[PatternWaveCanvas.Children.Count]);
                            // lineGradientBrush gets the selected stop number, the new stop's left
                            // edge, the same RGB bytes and a final 0.
                            lineGradientBrush(iSelectedRadiobtn,
                                                Canvas.GetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count - 1]),
                                                Convert.ToByte(ucColorR_Wave.getValue()),
                                                Convert.ToByte(ucColorG_Wave.getValue()),
                                                Convert.ToByte(ucColorB_Wave.getValue()),
                                                0
                                                );
                            // count goes up once per stop added here. The same field is also
                            // incremented by the ripple add branches.
                            count++;
                        }
                        // LineBrushSlider runs whether or not a stop was added, refreshing the
                        // slider from the stops currently on the canvas.
                        LineBrushSlider();
                    }
                    else if (rbbtnColorBar[1].IsChecked == true && PatternWaveCanvas.Children.Count < 7)
                    {
                        // Same steps as the stop 0 branch, but anchored to stop 1.
                        m_bFlag = AddPositionCheck(iSelectedRadiobtn);
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Style = this.FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Height = 20;
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Width = 15;
                        if (m_bFlag)
                        {
                            m_bFlag = false;
                            // With stop 1 at left 116, the new stop lands at 132.
                            Canvas.SetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar[1]) + 16);
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Checked += new RoutedEventHandler(OnChecked);
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown);
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[PatternWaveCanvas.Children.Count]);
                            lineGradientBrush(iSelectedRadiobtn,
                                                Canvas.GetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count - 1]),
                                                Convert.ToByte(ucColorR_Wave.getValue()),
                                                Convert.ToByte(ucColorG_Wave.getValue()),
                                                Convert.ToByte(ucColorB_Wave.getValue()),
                                                0
                                                );
                            count++;
                        }
                        LineBrushSlider();
                    }
                    else if (rbbtnColorBar[2].IsChecked == true && PatternWaveCanvas.Children.Count < 7)
                    {
                        // Same steps again, anchored to stop 2 when it is the first checked stop.
                        m_bFlag = AddPositionCheck(iSelectedRadiobtn);
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Style = this.FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Height = 20;
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Width = 15;
                        if (m_bFlag)
                        {
                            m_bFlag = false;
                            // Placement is 16 units right of stop 2.
                            Canvas.SetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar[2]) + 16);
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Checked += new RoutedEventHandler(OnChecked);
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown);
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[PatternWaveCanvas.Children.Count]);
                            lineGradientBrush(iSelectedRadiobtn,
                                                Canvas.GetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count - 1]),
                                                Convert.ToByte(ucColorR_Wave.getValue()),
                                                Convert.ToByte(ucColorG_Wave.getValue()),
                                                Convert.ToByte(ucColorB_Wave.getValue()),
                                                0
                                                );
                            count++;
                        }
                        LineBrushSlider();
                    }
                    else if (rbbtnColorBar[3].IsChecked == true && PatternWaveCanvas.Children.Count < 7)
                    {
                        // Same steps, anchored to stop 3.
                        m_bFlag = AddPositionCheck(iSelectedRadiobtn);
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Style = this.FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Height = 20;
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Width = 15;
                        if (m_bFlag)
                        {
                            m_bFlag = false;
                            // Placement is 16 units right of stop 3.
                            Canvas.SetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar[3]) + 16);
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Checked += new RoutedEventHandler(OnChecked);
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown);
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[PatternWaveCanvas.Children.Count]);
                            lineGradientBrush(iSelectedRadiobtn,
                                                Canvas.GetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count - 1]),
                                                Convert.ToByte(ucColorR_Wave.getValue()),
                                                Convert.ToByte(ucColorG_Wave.getValue()),
                                                Convert.ToByte(ucColorB_Wave.getValue()),
                                                0
                                                );
                            count++;
                        }
                        LineBrushSlider();
                    }
                    else if (rbbtnColorBar[4].IsChecked == true && PatternWaveCanvas.Children.Count < 7)
                    {
                        // Same steps, anchored to stop 4.
                        m_bFlag = AddPositionCheck(iSelectedRadiobtn);
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Style = this.FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Height = 20;
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Width = 15;
                        if (m_bFlag)
                        {
                            m_bFlag = false;
                            // Placement is 16 units right of stop 4.
                            Canvas.SetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar[4]) + 16);
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Checked += new RoutedEventHandler(OnChecked);
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown);
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[PatternWaveCanvas.Children.Count]);
                            lineGradientBrush(iSelectedRadiobtn,
                                                Canvas.GetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count - 1]),
                                                Convert.ToByte(ucColorR_Wave.getValue()),
                                                Convert.ToByte(ucColorG_Wave.getValue()),
                                                Convert.ToByte(ucColorB_Wave.getValue()),
                                                0
                                                );
                            count++;
                        }
                        LineBrushSlider();
                    }
                    else if (rbbtnColorBar[5].IsChecked == true && PatternWaveCanvas.Children.Count < 7)
                    {
                        // Same steps, anchored to stop 5.
                        m_bFlag = AddPositionCheck(iSelectedRadiobtn);
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Style = this.FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Height = 20;
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Width = 15;
                        if (m_bFlag)
                        {
                            m_bFlag = false;
                            // Placement is 16 units right of stop 5.
                            Canvas.SetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar[5]) + 16);
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Checked += new RoutedEventHandler(OnChecked);
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown);
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[PatternWaveCanvas.Children.Count]);
                            lineGradientBrush(iSelectedRadiobtn,
                                                Canvas.GetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count - 1]),
                                                Convert.ToByte(ucColorR_Wave.getValue()),
                                                Convert.ToByte(ucColorG_Wave.getValue()),
                                                Convert.ToByte(ucColorB_Wave.getValue()),
                                                0
                                                );
                            count++;
                        }
                        LineBrushSlider();

                    }
                    else if (rbbtnColorBar[6].IsChecked == true && count < 7)
                    {
                        // This branch is gated by the shared count field, not by the canvas child
                        // count; otherwise the steps match the earlier branches, anchored to stop
                        // 6.
                        m_bFlag = AddPositionCheck(iSelectedRadiobtn);
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Style = this.FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Height = 20;
                        rbbtnColorBar[PatternWaveCanvas.Children.Count].Width = 15;
                        if (m_bFlag)
                        {
                            m_bFlag = false;
                            // Placement is 16 units right of stop 6.
                            Canvas.SetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar[6]) + 16);
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Checked += new RoutedEventHandler(OnChecked);
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown);
                            rbbtnColorBar[PatternWaveCanvas.Children.Count].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue())));
                            PatternWaveCanvas.Children.Add(rbbtnColorBar[PatternWaveCanvas.Children.Count]);
                            lineGradientBrush(iSelectedRadiobtn,
                                                Canvas.GetLeft(rbbtnColorBar[PatternWaveCanvas.Children.Count - 1]),
                                                Convert.ToByte(ucColorR_Wave.getValue()),
                                                Convert.ToByte(ucColorG_Wave.getValue()),
                                                Convert.ToByte(ucColorB_Wave.getValue()),
                                                0
                                                );
                            count++;
                        }
                        LineBrushSlider();
                    }
                    else
                        return;
                    // Reached only when one of the seven branches ran. If no stop was checked, the
                    // handler has already returned and the cached wave stop count stays as it was.
                    iPatternCanvasCount_Wave = PatternWaveCanvas.Children.Count;
                    #endregion
                }
                else if (sender == BtnDel_Wave)
                {
                    // The last remaining stop is never deleted, and nothing is deleted unless a
                    // stop is selected (iSelectedRadiobtn 0 means none).
                    if (PatternWaveCanvas.Children.Count == 1)
                    {
                        return;
                    }

                    if (iSelectedRadiobtn == 0)
                    {
                        return;
                    }
                    // m_bDelFlag tells the next add click, wave or ripple, to append a button
                    // without the position check.
                    m_bDelFlag = true;
                    // iSelectedRadiobtn counts from one: a value of n removes list index n - 1.
                    // For example, 3 removes rbbtnColorBar[2] from both the canvas and the list,
                    // which keeps the two in the same order.
                    if (iSelectedRadiobtn == 1)
                    {
                        PatternWaveCanvas.Children.Remove(rbbtnColorBar[0]);
                        rbbtnColorBar.RemoveAt(0);
                        // The slider and gradient are refreshed after each removal so the
                        // remaining stops are drawn without the deleted one.
                        LineBrushSlider();

                    }
                    else if (iSelectedRadiobtn == 2)
                    {
                        PatternWaveCanvas.Children.Remove(rbbtnColorBar[1]);
                        rbbtnColorBar.RemoveAt(1);
                        LineBrushSlider();
                    }
                    else if (iSelectedRadiobtn == 3)
                    {
                        PatternWaveCanvas.Children.Remove(rbbtnColorBar[2]);
                        rbbtnColorBar.RemoveAt(2);
                        LineBrushSlider();
                    }
                    else if (iSelectedRadiobtn == 4)
                    {
                        PatternWaveCanvas.Children.Remove(rbbtnColorBar[3]);
                        rbbtnColorBar.RemoveAt(3);
                        LineBrushSlider();
                    }
                    else if (iSelectedRadiobtn == 5)
                    {
                        PatternWaveCanvas.Children.Remove(rbbtnColorBar[4]);
                        rbbtnColorBar.RemoveAt(4);
                        LineBrushSlider();
                    }
                    else if (iSelectedRadiobtn == 6)
                    {
                        PatternWaveCanvas.Children.Remove(rbbtnColorBar[5]);
                        rbbtnColorBar.RemoveAt(5);
                        LineBrushSlider();
                    }
                    else if (iSelectedRadiobtn == 7)
                    {
                        PatternWaveCanvas.Children.Remove(rbbtnColorBar[6]);
                        rbbtnColorBar.RemoveAt(6);
                        LineBrushSlider();
                    }
                    else
                    {
                        // Any value above 7 just clears the selection and returns, leaving
                        // m_bDelFlag set and the cached stop count unchanged.
                        iSelectedRadiobtn = 0;
                        return;
                    }
                    // Clearing the selection after a delete means a second delete click does
                    // nothing until another stop is selected.
                    iSelectedRadiobtn = 0;
                    // The cached wave stop count is taken from the canvas after the removal;
                    // deleting one of four stops stores 3.
                    iPatternCanvasCount_Wave = PatternWaveCanvas.Children.Count;
                }
                else if (sender == BtnAdd_Ripple)
                {
                    #region add PatternRippleCanvas colorbar._ripple
                    // This mirrors the wave add logic on PatternRippleCanvas, rbbtnColorBar_Ripple
                    // and the ripple color controls, using AddPositionCheck_Ripple. It shares
                    // m_bDelFlag, m_bFlag, count and iSelectedRadiobtn with the wave side.
                    if (m_bDelFlag && iSelectedRadiobtn != 0)
                    {
                        m_bDelFlag = false;
                        rbbtnColorBar_Ripple.Add(new RadioButton { });
                    }
                    else if (PatternRippleCanvas.Children.Count < 7)
                        if (AddPositionCheck_Ripple(iSelectedRadiobtn))
                            rbbtnColorBar_Ripple.Add(new RadioButton { });
                    // As for wave, the first checked ripple stop, tested from 0 upward, anchors
                    // the new stop. The new stop is taken from the list at index Children.Count.
                    if (rbbtnColorBar_Ripple[0].IsChecked == true && PatternRippleCanvas.Children.Count < 7)
                    {
                        // When AddPositionCheck_Ripple returns false, the button is styled but not
                        // added to the canvas, and only the slider refresh runs.
                        m_bFlag = AddPositionCheck_Ripple(iSelectedRadiobtn);
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Style = this.FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Height = 20;
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Width = 15;
                        if (m_bFlag)
                        {
                            m_bFlag = false;
                            // The new ripple stop is placed 16 units right of stop 0.
                            Canvas.SetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar_Ripple[0]) + 16);
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Checked += new RoutedEventHandler(OnChecked);
                            // Ripple stops use their own PreviewMouseDown_Ripple handler but share
                            // OnChecked with the wave stops.
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown_Ripple);
                            // The fill comes from the ripple RGB controls; a value outside the
                            // byte range throws and is logged by the catch block.
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));
                            PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count]);
                            // lineGradientBrush_Ripple gets the new stop's left edge, read at
                            // Children.Count - 1 after the Add.
                            lineGradientBrush_Ripple(iSelectedRadiobtn,
                                                Canvas.GetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count - 1]),
                                                Convert.ToByte(ucColorR_Ripple.getValue()),
                                                Convert.ToByte(ucColorG_Ripple.getValue()),
                                                Convert.ToByte(ucColorB_Ripple.getValue()),
                                                0
                                                );
                            count++;
                        }
                        // LineBrushSlider_Ripple refreshes the ripple slider whether or not a stop
                        // was added.
                        LineBrushSlider_Ripple();
                    }
                    else if (rbbtnColorBar_Ripple[1].IsChecked == true && PatternRippleCanvas.Children.Count < 7)
                    {
                        // Same steps as the ripple stop 0 branch, anchored to stop 1.
                        m_bFlag = AddPositionCheck_Ripple(iSelectedRadiobtn);
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Style = this.FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Height = 20;
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Width = 15;
                        if (m_bFlag)
                        {
                            m_bFlag = false;
                            Canvas.SetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar_Ripple[1]) + 16);
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Checked += new RoutedEventHandler(OnChecked);
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown_Ripple);
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));
                            PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count]);
                            lineGradientBrush_Ripple(iSelectedRadiobtn,
                                                Canvas.GetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count - 1]),
                                                Convert.ToByte(ucColorR_Ripple.getValue()),
                                                Convert.ToByte(ucColorG_Ripple.getValue()),
                                                Convert.ToByte(ucColorB_Ripple.getValue()),
                                                0
                                                );
                            count++;
                        }
                        LineBrushSlider_Ripple();
                    }
                    else if (rbbtnColorBar_Ripple[2].IsChecked == true && PatternRippleCanvas.Children.Count < 7)
                    {
                        // Same steps, anchored to ripple stop 2.
                        m_bFlag = AddPositionCheck_Ripple(iSelectedRadiobtn);
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Style = this.FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Height = 20;
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Width = 15;
                        if (m_bFlag)
                        {
                            m_bFlag = false;
                            Canvas.SetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar_Ripple[2]) + 16);
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Checked += new RoutedEventHandler(OnChecked);
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown_Ripple);
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));
                            PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count]);
                            lineGradientBrush_Ripple(iSelectedRadiobtn,
                                                Canvas.GetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count - 1]),
                                                Convert.ToByte(ucColorR_Ripple.getValue()),
                                                Convert.ToByte(ucColorG_Ripple.getValue()),
                                                Convert.ToByte(ucColorB_Ripple.getValue()),
                                                0
                                                );
                            count++;
                        }
                        LineBrushSlider_Ripple();
                    }
                    else if (rbbtnColorBar_Ripple[3].IsChecked == true && PatternRippleCanvas.Children.Count < 7)
                    {
                        // Same steps, anchored to ripple stop 3.
                        m_bFlag = AddPositionCheck_Ripple(iSelectedRadiobtn);
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Style = this.FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Height = 20;
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Width = 15;
                        if (m_bFlag)
                        {
                            m_bFlag = false;
                            Canvas.SetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar_Ripple[3]) + 16);
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Checked += new RoutedEventHandler(OnChecked);
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown_Ripple);
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));
                            PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count]);
                            lineGradientBrush_Ripple(iSelectedRadiobtn,
                                                Canvas.GetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count - 1]),
                                                Convert.ToByte(ucColorR_Ripple.getValue()),
                                                Convert.ToByte(ucColorG_Ripple.getValue()),
                                                Convert.ToByte(ucColorB_Ripple.getValue()),
                                                0
                                                );
                            count++;
                        }
                        LineBrushSlider_Ripple();
                    }
                    else if (rbbtnColorBar_Ripple[4].IsChecked == true && PatternRippleCanvas.Children.Count < 7)
                    {
                        // Same steps, anchored to ripple stop 4.
                        m_bFlag = AddPositionCheck_Ripple(iSelectedRadiobtn);
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Style = this.FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Height = 20;
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Width = 15;
                        if (m_bFlag)
                        {
                            m_bFlag = false;
                            Canvas.SetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar_Ripple[4]) + 16);
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Checked += new RoutedEventHandler(OnChecked);
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown_Ripple);
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));
                            PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count]);
                            lineGradientBrush_Ripple(iSelectedRadiobtn,
                                                Canvas.GetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count - 1]),
                                                Convert.ToByte(ucColorR_Ripple.getValue()),
                                                Convert.ToByte(ucColorG_Ripple.getValue()),
                                                Convert.ToByte(ucColorB_Ripple.getValue()),
                                                0
                                                );
                            count++;
                        }
                        LineBrushSlider_Ripple();
                    }
                    else if (rbbtnColorBar_Ripple[5].IsChecked == true && PatternRippleCanvas.Children.Count < 7)
                    {
                        // Same steps, anchored to ripple stop 5.
                        m_bFlag = AddPositionCheck_Ripple(iSelectedRadiobtn);
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Style = this.FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Height = 20;
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Width = 15;
                        if (m_bFlag)
                        {
                            m_bFlag = false;
                            Canvas.SetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar_Ripple[5]) + 16);
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Checked += new RoutedEventHandler(OnChecked);
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown_Ripple);
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));
                            PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count]);
                            lineGradientBrush_Ripple(iSelectedRadiobtn,
                                                Canvas.GetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count - 1]),
                                                Convert.ToByte(ucColorR_Ripple.getValue()),
                                                Convert.ToByte(ucColorG_Ripple.getValue()),
                                                Convert.ToByte(ucColorB_Ripple.getValue()),
                                                0
                                                );
                            count++;
                        }
                        LineBrushSlider_Ripple();

                    }
                    else if (rbbtnColorBar_Ripple[6].IsChecked == true && count < 7)
                    {
                        // Gated by the shared count field instead of the canvas child count, and
                        // anchored to ripple stop 6.
                        m_bFlag = AddPositionCheck_Ripple(iSelectedRadiobtn);
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Style = this.FindResource("rbbtnColorBar") as Style;
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Height = 20;
                        rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Width = 15;
                        if (m_bFlag)
                        {
                            m_bFlag = false;
                            Canvas.SetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count], Canvas.GetLeft(rbbtnColorBar_Ripple[6]) + 16);
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].Checked += new RoutedEventHandler(OnChecked);
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count].PreviewMouseDown += new MouseButtonEventHandler(PreviewMouseDown_Ripple);
                            PatternRippleCanvas.Children.Add(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count]);
                            lineGradientBrush_Ripple(iSelectedRadiobtn,
                                                Canvas.GetLeft(rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count - 1]),
                                                Convert.ToByte(ucColorR_Ripple.getValue()),
                                                Convert.ToByte(ucColorG_Ripple.getValue()),
                                                Convert.ToByte(ucColorB_Ripple.getValue()),
                                                0
                                                );
                            // Here the fill is set after the gradient call, on the stop at
                            // Children.Count - 1, which after the Add is the new stop. It gets the
                            // same ripple RGB color as in the other branches.
                            rbbtnColorBar_Ripple[PatternRippleCanvas.Children.Count - 1].Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(ucColorR_Ripple.getValue()), Convert.ToByte(ucColorG_Ripple.getValue()), Convert.ToByte(ucColorB_Ripple.getValue())));
                            count++;
                        }
                        LineBrushSlider_Ripple();
                    }
                    else
                        return;
                    // Reached only when a ripple branch ran; the cached ripple stop count is
                    // refreshed from the canvas.
                    iPatternCanvasCount_Ripple = PatternRippleCanvas.Children.Count;
                    #endregion
                }
                else if (sender == BtnDel_Ripple)
                {
                    // A single remaining ripple stop is never deleted, and nothing is deleted
                    // unless a stop is selected.
                    if (PatternRippleCanvas.Children.Count == 1)
                    {
                        return;
                    }

                    if (iSelectedRadiobtn == 0)
                    {
                        return;
                    }
                    // Setting m_bDelFlag allows one unconditional append on the next add click.
                    m_bDelFlag = true;
                    // iSelectedRadiobtn counts from one: value n removes ripple list index n - 1
                    // from both the canvas and the list, keeping their order aligned.
                    if (iSelectedRadiobtn == 1)
                    {
                        PatternRippleCanvas.Children.Remove(rbbtnColorBar_Ripple[0]);
                        rbbtnColorBar_Ripple.RemoveAt(0);
  
                        LineBrushSlider_Ripple();
                    }
                    else if (iSelectedRadiobtn == 2)
                    {
                        PatternRippleCanvas.Children.Remove(rbbtnColorBar_Ripple[1]);
                        rbbtnColorBar_Ripple.RemoveAt(1);
                        LineBrushSlider_Ripple();
                    }
                    else if (iSelectedRadiobtn == 3)
                    {
                        PatternRippleCanvas.Children.Remove(rbbtnColorBar_Ripple[2]);
                        rbbtnColorBar_Ripple.RemoveAt(2);
                        LineBrushSlider_Ripple();
                    }
                    else if (iSelectedRadiobtn == 4)
                    {
                        PatternRippleCanvas.Children.Remove(rbbtnColorBar_Ripple[3]);
                        rbbtnColorBar_Ripple.RemoveAt(3);
                        LineBrushSlider_Ripple();
                    }
                    else if (iSelectedRadiobtn == 5)
                    {
                        PatternRippleCanvas.Children.Remove(rbbtnColorBar_Ripple[4]);
                        rbbtnColorBar_Ripple.RemoveAt(4);
                        LineBrushSlider_Ripple();
                    }
                    else if (iSelectedRadiobtn == 6)
                    {
                        PatternRippleCanvas.Children.Remove(rbbtnColorBar_Ripple[5]);
                        rbbtnColorBar_Ripple.RemoveAt(5);
                        LineBrushSlider_Ripple();
                    }
                    else if (iSelectedRadiobtn == 7)
                    {
                        PatternRippleCanvas.Children.Remove(rbbtnColorBar_Ripple[6]);
                        rbbtnColorBar_Ripple.RemoveAt(6);
                        LineBrushSlider_Ripple();
                    }
                    else
                    {
                        // Any value above 7 clears the selection and returns, leaving the cached
                        // ripple count unchanged.
                        iSelectedRadiobtn = 0;
                        return;
                    }
                    // The selection is cleared, and the cached ripple count drops by one from the
                    // canvas.
                    iSelectedRadiobtn = 0;
                    iPatternCanvasCount_Ripple = PatternRippleCanvas.Children.Count;
                }
            }
            catch (Exception e1)
            {
                // The failure is logged through OutputDebugString with the handler's tag and the
                // exception message, and is not rethrown.
                OutputDebugString("[ZALDENIX][Customize_Effect][OnClick] Exception: " + e1.Message.ToString());
                // Only a failed save needs UI recovery. That branch may have shown the loading
                // animation and disabled Back and Save, so all three are reset here. Failures in
                // other branches leave the controls as they were when the exception was thrown.
                if (sender == btnSave)
                {
                    loadingCEanimation.Visibility = Visibility.Hidden;
                    btnBack.IsEnabled = true;
                    btnSave.IsEnabled = true;
                }
            }
        }
    }
}
