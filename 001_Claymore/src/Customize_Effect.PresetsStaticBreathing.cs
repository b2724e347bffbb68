/*
 * Handles the effect editor's key-group presets, the per-effect colour and speed inputs, and the
 * clearing and sending of the effect list. The preset checkboxes tick or untick fixed cells of the
 * ckKey grid and then rebuild the selected effect's arrays and static colour. The colour-picker
 * and RGB text-box handlers write into m_settings at lvEffect.SelectedIndex; m_bUsingPicker makes
 * the text-change validation stand aside while the picker writes. deleteLvItems resets the stored
 * list entries, key checks, counts and preset flags in the INI and XML profiles, and TaskCEEvent
 * applies key settings for list items and sends effect data through the Interface singleton before
 * restoring the UI on the dispatcher.
 */
namespace Claymore
{
    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Management;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Markup;

    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Handles every preset checkbox in one place by comparing the sender's reference against
        /// each preset box. Checking a box ticks its fixed set of ckKey cells and sets its Checked
        /// and flag fields. Unchecking clears those fields and unticks the same cells, unless
        /// m_bDeleteEffect is true. It ends by rebuilding the selected effect's arrays and colour.
        /// </summary>
        private void OnCheck(object sender, RoutedEventArgs e)
        {
            try
            {
                // These two assignments run before any sender test, whatever box sent the event
                // and whatever its new state. TaskCEEvent clears m_bGamePresetflag again once
                // sending is done.
                btnSave.IsEnabled = true;
                m_bGamePresetflag = true;

                // A sender that matches none of the six preset boxes runs no branch and goes
                // straight to the selection check at the end.
                if (sender as CheckBox == ckAll)
                {
                    if (ckAll.IsChecked == true)
                    {
                        m_bckAllflag = true;
                        m_bckAllChecked = true;
                        ckWASD.IsChecked = true;
                        ckQWER.IsChecked = true;
                        ckNumbers.IsChecked = true;
                        ckFnKeys.IsChecked = true;
                        ckArrowKeys.IsChecked = true;

                        // Walks the whole COL x 8 grid. Cells whose KeyTable.KEY_CODE entry is 0
                        // are skipped, so their checkboxes are never ticked here.
                        for (int i = 0; i < COL; i++)
                            for (int j = 0; j < 8; j++)
                                if (KeyTable.KEY_CODE[i, j] != 0)
                                    ckKey[i, j].IsChecked = true;
                    }
                    else
                    {
                        // Unlike the other groups, ckAll clears its two fields before the
                        // m_bDeleteEffect test. Clearing happens even when the key cells are left
                        // alone, and the five group boxes are always unticked.
                        m_bckAllChecked = false;
                        m_bckAllflag = false;
                        ckWASD.IsChecked = false;
                        ckQWER.IsChecked = false;
                        ckNumbers.IsChecked = false;
                        ckFnKeys.IsChecked = false;
                        ckArrowKeys.IsChecked = false;

                        // While m_bDeleteEffect is true, unchecking leaves every key cell as it
                        // is. The same guard appears in each group's uncheck branch.
                        if (!m_bDeleteEffect)
                        {
                            // A cell that is both checked and disabled keeps its tick, and every
                            // other non-zero cell is unticked. The empty if-bodies hold this rule:
                            // they do nothing for locked, ticked keys.
                            for (int i = 0; i < COL; i++)
                                for (int j = 0; j < 8; j++)
                                    if (KeyTable.KEY_CODE[i, j] != 0)
                                        if ((ckKey[i, j].IsChecked == true) && (ckKey[i, j].IsEnabled == false))
                                        {
                                        }
                                        else
                                            ckKey[i, j].IsChecked = false;
                        }
                    }
                }
                else if (sender as CheckBox == ckWASD)
                {
                    // Ticks four fixed cells. Cell [1, 7] is also one of the QWER cells, so
                    // unchecking either group unticks it, subject to the locked-key rule.
                    if ((ckWASD.IsChecked == true))
                    {
                        m_bckWASDChecked = true;
                        m_bckWASDflag = true;

                        //w
                        ckKey[1, 7].IsChecked = true;
                        //a
                        ckKey[2, 6].IsChecked = true;
                        //s
                        ckKey[2, 7].IsChecked = true;
                        //d
                        ckKey[1, 3].IsChecked = true;
                    }
                    else
                    {
                        // Here the group's Checked and flag fields are reset only inside this
                        // guard. With m_bDeleteEffect true, both stay true even though the box is
                        // unticked.
                        if (!m_bDeleteEffect)
                        {
                            m_bckWASDChecked = false;
                            m_bckWASDflag = false;

                            // The same rule runs for each of the four cells: a ticked, disabled
                            // key is kept and anything else is unticked.
                            if ((ckKey[1, 7].IsChecked == true) && (ckKey[1, 7].IsEnabled == false))
                            {
                            }
                            else
                                ckKey[1, 7].IsChecked = false;

                            if ((ckKey[2, 6].IsChecked == true) && (ckKey[2, 6].IsEnabled == false))
                            {
                            }
                            else
                                ckKey[2, 6].IsChecked = false;

                            if ((ckKey[2, 7].IsChecked == true) && (ckKey[2, 7].IsEnabled == false))
                            {
                            }
                            else
                                ckKey[2, 7].IsChecked = false;

                            if ((ckKey[1, 3].IsChecked == true) && (ckKey[1, 3].IsEnabled == false))
                            {
                            }
                            else
                                ckKey[1, 3].IsChecked = false;
                        }
                    }
                }
                else if (sender as CheckBox == ckQWER)
                {
                    // Ticks four fixed cells. [1, 7] is shared with WASD, as noted above.
                    if ((ckQWER.IsChecked == true))
                    {
                        m_bckQWERChecked = true;
                        m_bckQWERflag = true;


                        //q
                        ckKey[1, 6].IsChecked = true;
                        //w
                        ckKey[1, 7].IsChecked = true;
                        //e
                        ckKey[1, 2].IsChecked = true;
                        //r
                        ckKey[2, 2].IsChecked = true;

                    }
                    else
                    {
                        // Same guard as in the other groups. With m_bDeleteEffect set, nothing is
                        // cleared, including the two fields.
                        if (!m_bDeleteEffect)
                        {
                            m_bckQWERChecked = false;
                            m_bckQWERflag = false;

                            if ((ckKey[1, 6].IsChecked == true) && (ckKey[1, 6].IsEnabled == false))
                            {
                            }
                            else
                                ckKey[1, 6].IsChecked = false;

                            if ((ckKey[1, 7].IsChecked == true) && (ckKey[1, 7].IsEnabled == false))
                            {
                            }
                            else
                                ckKey[1, 7].IsChecked = false;

                            if ((ckKey[1, 2].IsChecked == true) && (ckKey[1, 2].IsEnabled == false))
                            {
                            }
                            else
                                ckKey[1, 2].IsChecked = false;

                            if ((ckKey[2, 2].IsChecked == true) && (ckKey[2, 2].IsEnabled == false))
                            {
                            }
                            else
                                ckKey[2, 2].IsChecked = false;
                        }
                    }
                }
                else if (sender as CheckBox == ckNumbers)
                {
                    // Ticks ten cells: [0, 6] and [0, 7], then column index 1 for first indices 1
                    // through 8.
                    if ((ckNumbers.IsChecked == true))
                    {
                        m_bckNumbersChecked = true;
                        m_bckNumbersflag = true;


                        //str1$%
                        ckKey[0, 6].IsChecked = true;
                        ckKey[0, 7].IsChecked = true;
                        //123456                       
                        for (int j = 1; j <= 8; j++)
                            ckKey[j, 1].IsChecked = true;
                    }
                    else
                    {
                        if (!m_bDeleteEffect)
                        {
                            m_bckNumbersChecked = false;
                            m_bckNumbersflag = false;

                            if ((ckKey[0, 6].IsChecked == true) && (ckKey[0, 6].IsEnabled == false))
                            {
                            }
                            else
                                ckKey[0, 6].IsChecked = false;

                            if ((ckKey[0, 7].IsChecked == true) && (ckKey[0, 7].IsEnabled == false))
                            {
                            }
                            else
                                ckKey[0, 7].IsChecked = false;

                            // Mirrors the check loop over [1, 1] to [8, 1] and keeps any ticked,
                            // disabled cell.
                            for (int j = 1; j <= 8; j++)
                                if ((ckKey[j, 1].IsChecked == true) && (ckKey[j, 1].IsEnabled == false))
                                {
                                }
                                else
                                    ckKey[j, 1].IsChecked = false;
                        }
                    }
                }
                else if (sender as CheckBox == ckFnKeys)
                {
                    // Ticks twelve cells: row index 0 for first indices 1 through 10, plus [5, 6]
                    // and [5, 7].
                    if ((ckFnKeys.IsChecked == true))
                    {
                        m_bckFnKeysChecked = true;
                        m_bckFnKeysflag = true;

                        for (int j = 1; j <= 10; j++)
                            ckKey[j, 0].IsChecked = true;
                        ckKey[5, 6].IsChecked = true;
                        ckKey[5, 7].IsChecked = true;
                    }
                    else
                    {
                        if (!m_bDeleteEffect)
                        {
                            m_bckFnKeysChecked = false;
                            m_bckFnKeysflag = false;


                            // Unticks the same ten row-0 cells, keeping locked ticked ones. The
                            // two extra cells follow below.
                            for (int j = 1; j <= 10; j++)
                                if ((ckKey[j, 0].IsChecked == true) && (ckKey[j, 0].IsEnabled == false))
                                {
                                }
                                else
                                    ckKey[j, 0].IsChecked = false;


                            if ((ckKey[5, 6].IsChecked == true) && (ckKey[5, 6].IsEnabled == false))
                            {
                            }
                            else
                                ckKey[5, 6].IsChecked = false;

                            if ((ckKey[5, 7].IsChecked == true) && (ckKey[5, 7].IsEnabled == false))
                            {
                            }
                            else
                                ckKey[5, 7].IsChecked = false;
                        }
                    }
                }
                else if (sender as CheckBox == ckArrowKeys)
                {
                    // Ticks four cells spread over first indices 10 and 11.
                    if ((ckArrowKeys.IsChecked == true))
                    {
                        m_bckArrowKeysChecked = true;
                        m_bckArrowKeysflag = true;

                        //↑                     
                        ckKey[10, 7].IsChecked = true;
                        //↓
                        ckKey[10, 6].IsChecked = true;
                        //←
                        ckKey[11, 5].IsChecked = true;
                        //→
                        ckKey[11, 4].IsChecked = true;

                    }
                    else
                    {
                        if (!m_bDeleteEffect)
                        {
                            m_bckArrowKeysChecked = false;
                            m_bckArrowKeysflag = false;

                            // Each arrow cell is handled on its own with the locked-key rule.
                            if ((ckKey[10, 7].IsChecked == true) && (ckKey[10, 7].IsEnabled == false))
                            {
                            }
                            else
                                ckKey[10, 7].IsChecked = false;

                            if ((ckKey[10, 6].IsChecked == true) && (ckKey[10, 6].IsEnabled == false))
                            {
                            }
                            else
                                ckKey[10, 6].IsChecked = false;

                            if ((ckKey[11, 5].IsChecked == true) && (ckKey[11, 5].IsEnabled == false))
                            {
                            }
                            else
                                ckKey[11, 5].IsChecked = false;

                            if ((ckKey[11, 4].IsChecked == true) && (ckKey[11, 4].IsEnabled == false))
                            {
                            }
                            else
                                ckKey[11, 4].IsChecked = false;
                        }
                    }
                }


                // SelectedIndex is -1 when no list item is selected; in that case the effect
                // arrays and colour are not rebuilt. SetEffectArray runs before
                // SetMultiStaticColor.
                if (lvEffect.SelectedIndex > -1)
                {
                    this.SetEffectArray();
                    this.SetMultiStaticColor();
                }
            }
            catch (Exception exception)
            {
                // Any exception in the handler is logged with this method's tag and swallowed, so
                // the UI keeps running.
                OutputDebugString("[Claymore][Customize_Effect][OnCheck] Exception: " + exception.Message.ToString());
            }
        }

        /// <summary>
        /// Writes "0" to the GamingPresets entry of each preset box that is both checked and
        /// enabled. Unchecked or disabled boxes leave their stored entry unchanged, and the Index
        /// argument is not read.
        /// </summary>
        private void checkGamePresetDet(int Index)
        {
            if (ckAll.IsChecked == true && ckAll.IsEnabled == true)
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckAll", "0");
            if (ckWASD.IsChecked == true && ckWASD.IsEnabled == true)
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckWASD", "0");
            if (ckQWER.IsChecked == true && ckQWER.IsEnabled == true)
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckQWER", "0");
            if (ckNumbers.IsChecked == true && ckNumbers.IsEnabled == true)
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckNumbers", "0");
            if (ckFnKeys.IsChecked == true && ckFnKeys.IsEnabled == true)
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckFnKeys", "0");
            if (ckArrowKeys.IsChecked == true && ckArrowKeys.IsEnabled == true)
                IniHelper.getInstance().setCEProfile("GamingPresets", "ckArrowKeys", "0");
        }

        /// <summary>
        /// Resets the stored custom-effect state to empty, in both the INI-style CE profile and the
        /// XML profile. Afterwards it clears the in-memory checkbox state and the preset flags.
        /// </summary>
        private void deleteLvItems()
        {
            // The stored list count is read first because the loop below needs it. The count
            // itself is only reset to "0" at the very end.
            int iLVCount = Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Group Listview Count"));

            // Keys are 1-based. With a stored count of 3, "Index1", "Index2" and "Index3" are each
            // set to "-1"; with a count of 0, nothing is written.
            for (int i = 0; i < iLVCount; i++)
                IniHelper.getInstance().setCEProfile("List View", "Index" + (i + 1).ToString(), "-1");

            for (int j = 0; j < COL; j++)
            {
                for (int k = 0; k < 8; k++)
                {
                    // customEffectSettings is stored flat, eight entries per column. For example,
                    // j = 2, k = 3 reads entry 19. Only entries whose strIscheck parses to 1 are
                    // rewritten to "0". A non-numeric string would make Convert.ToInt32 throw, and
                    // this method has no catch of its own.
                    if (Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * j + k].strIscheck) == 1)
                    {
                        m_customEffectInfo.customEffectSettings[8 * j + k].strIscheck = "0";
                    }
                }
            }

            // The cleared settings are written to the XML profile chosen by MainPage's current
            // profile index, before the INI entries are reset.
            XmlHelper.getInstance().WriteCustomEffectProfile(MainPage.getInstance().iProfileIndex, m_customEffectInfo);

            // Zeroes every one of the EFFECT_SIZE entries of iEffect_Number.
            for (int i = 0; i < EFFECT_SIZE; i++)
            {
                this.iEffect_Number[i] = 0;
                this.iEffect_Number[i] = 0;
            }

            this.EmptyCheckBoxState();

            // All six preset flags are set to "0" without checking their state, unlike
            // checkGamePresetDet, which resets only checked, enabled ones.
            IniHelper.getInstance().setCEProfile("GamingPresets", "ckAll", "0");
            IniHelper.getInstance().setCEProfile("GamingPresets", "ckWASD", "0");
            IniHelper.getInstance().setCEProfile("GamingPresets", "ckQWER", "0");
            IniHelper.getInstance().setCEProfile("GamingPresets", "ckNumbers", "0");
            IniHelper.getInstance().setCEProfile("GamingPresets", "ckFnKeys", "0");
            IniHelper.getInstance().setCEProfile("GamingPresets", "ckArrowKeys", "0");
            // The list count is written last, after the loop above has used the old value.
            IniHelper.getInstance().setCEProfile("Profile", "Group Listview Count", "0");
        }

        /// <summary>
        /// Applies key settings for the current list, sends static and group data through the
        /// Interface singleton, and then hands the UI reset to the dispatcher. This runs on the
        /// calling thread with no catch, so an exception from any step reaches the caller.
        /// </summary>
        private void TaskCEEvent()
        {
            int iEffectCount = Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Group Listview Count"));

            // When the list size matches the stored count, only the item at iSameIndex is
            // re-applied.
            if (lvEffect.Items.Count == iEffectCount)
            {
                inifunction_ckKey(ProtocolDefine.iProfile, iSameIndex);
            }
            else
            {
                // Applies settings for each list item beyond the stored count. With a stored count
                // of 2 and four items, indexes 2 and 3 are applied. If the list holds fewer items
                // than the stored count, the loop does not run. The local count is advanced here,
                // and the stored value is not.
                for (; lvEffect.Items.Count > iEffectCount; iEffectCount++)
                {
                    inifunction_ckKey(ProtocolDefine.iProfile, iEffectCount);
                }
            }

            // setMultiStatic is sent at most once: the first zero found in m_iEffectId triggers it
            // and the break stops the scan. If no entry is 0, it is not sent at all.
            for (int i = 0; i < EFFECT_SIZE; i++)
            {
                if (this.m_iEffectId[i] == 0)
                {
                    Interface.getInstance().setMultiStatic(this.m_protocolInfo);
                    break;
                }
            }

            // The effect group is sent whether or not the static data was sent.
            Interface.getInstance().setEffectGroup(this.m_protocolInfo);

            // The reset work is queued only after both Interface calls have returned. The pool
            // thread only posts to the dispatcher, so the controls are updated on the UI thread,
            // and the update runs asynchronously after this method returns.
            ThreadPool.QueueUserWorkItem(delegate (object o)
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    // Clears the save and preset flags, re-enables Back and hides the loading
                    // animation, ending the busy state.
                    m_bMultiSaveflag = false;
                    m_bGamePresetflag = false;
                    btnBack.IsEnabled = true;
                    loadingCEanimation.Visibility = System.Windows.Visibility.Hidden;
                }));
            });
        }

        /// <summary>
        /// Reads the static-colour picker for the selected effect and copies its RGB into the three
        /// value boxes and into m_settings. It then redraws the static colour.
        /// </summary>
        private void OnMouseLeftButtonDown_Static(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // While this is true, OnTextChanged_Static returns at once. So any text change
                // raised while the boxes are filled is not checked against the last valid colour.
                m_bUsingPicker = true;

                // Every per-effect array is indexed by the selected list item. With no selection
                // the index is -1, the access throws, and the catch logs it.
                ColorElements color = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB();
                m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(color.R));
                m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(color.G));
                m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(color.B));

                m_settings[lvEffect.SelectedIndex].iColor[0] = Convert.ToInt32(color.R);
                m_settings[lvEffect.SelectedIndex].iColor[1] = Convert.ToInt32(color.G);
                m_settings[lvEffect.SelectedIndex].iColor[2] = Convert.ToInt32(color.B);

                // Only the static variants refresh the colour here; the breathing and wave
                // handlers store the colour without this call.
                this.SetMultiStaticColor();

                m_bUsingPicker = false;
                btnSave.IsEnabled = true;
            }
            catch (Exception exception)
            {
                OutputDebugString("[Claymore][Customize_Effect][OnMouseLeftButtonDown_Static] Exception: " + exception.Message.ToString());
            }
        }

        /// <summary>
        /// Works like the button-down handler, but only while the left button is held, so dragging
        /// across the picker updates the colour continuously.
        /// </summary>
        private void OnPreviewMouseMove_Static(object sender, MouseEventArgs e)
        {
            try
            {
                // Mouse moves without the left button held are ignored, and the picker flag is not
                // touched.
                if (e.LeftButton != MouseButtonState.Pressed)
                    return;

                m_bUsingPicker = true;

                ColorElements color = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB();
                m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(color.R));
                m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(color.G));
                m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(color.B));

                m_settings[lvEffect.SelectedIndex].iColor[0] = Convert.ToInt32(color.R);
                m_settings[lvEffect.SelectedIndex].iColor[1] = Convert.ToInt32(color.G);
                m_settings[lvEffect.SelectedIndex].iColor[2] = Convert.ToInt32(color.B);

                this.SetMultiStaticColor();

                m_bUsingPicker = false;
                btnSave.IsEnabled = true;
            }
            catch (Exception exception)
            {
                OutputDebugString("[Claymore][Customize_Effect][OnPreviewMouseMove_Static] Exception: " + exception.Message.ToString());
            }
        }

        private void OnClick_Static(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Validates a typed RGB value against the static picker. It keeps a last-valid copy,
        /// restores it when the new value is negative or outside the allowed region, and then
        /// redraws the colour.
        /// </summary>
        private void OnTextChanged_Static(object Sender, TextChangedEventArgs e)
        {
            try
            {
                // Picker-driven writes set m_bUsingPicker, so text changes caused by the picker
                // skip validation and the redraw here.
                if (m_bUsingPicker)
                    return;

                if (!m_bUsingPicker)
                {
                    // If any channel reads negative, all three boxes are set back to the last
                    // valid colour before the range test runs.
                    if (ucColorR_Static.getValue() < 0 || ucColorG_Static.getValue() < 0 || ucColorB_Static.getValue() < 0)
                    {
                        ucColorR_Static.setValue(m_iLastColorR_Static);
                        ucColorG_Static.setValue(m_iLastColorG_Static);
                        ucColorB_Static.setValue(m_iLastColorB_Static);
                    }
                    //5 不可超過範圍x=81.4-y/1.732    x=y+81.404/1.732 y>0  y<248
                    System.Windows.Point aa = ucColorPicker_Static.RGBtoHSL(ucColorR_Static.getValue(), ucColorG_Static.getValue(), ucColorB_Static.getValue());

                    // The RGB is mapped to a picker point, and X must lie between two rounded
                    // bounds that depend on Y. For example, Y = 0 gives lower Round(46.997) = 47
                    // and upper Round(47.0) = 47, so only X = 47 passes. Y = 100 gives a range of
                    // -11 to 105. Y must also be within 0 and the grid height.
                    if (aa.X >= Math.Round((81.4 - aa.Y) / 1.732, 0) && aa.X <= Math.Round((aa.Y + 81.404) / 1.732, 0)
                        && aa.Y >= 0 && aa.Y <= ucColorPicker_Static.TriangleGrid.Height)
                    {
                        // A passing colour becomes the new fallback for later invalid entries.
                        m_iLastColorR_Static = ucColorR_Static.getValue();
                        m_iLastColorG_Static = ucColorG_Static.getValue();
                        m_iLastColorB_Static = ucColorB_Static.getValue();
                    }
                    else
                    {
                        // Only the R box's bDoNotTriggerTextChange is checked. When it is set, an
                        // out-of-range colour is neither restored nor drawn, and Save is not
                        // enabled.
                        if (ucColorR_Static.bDoNotTriggerTextChange)
                            return;
                        else
                        {
                            ucColorR_Static.setValue(m_iLastColorR_Static);
                            ucColorG_Static.setValue(m_iLastColorG_Static);
                            ucColorB_Static.setValue(m_iLastColorB_Static);
                        }
                    }
                }
                // Reached for a valid colour or after a restore, so the redraw always uses the
                // value now in the boxes.
                this.SetMultiStaticColor();
                btnSave.IsEnabled = true;
            }
            catch (Exception exception)
            {
                OutputDebugString("[Claymore][Customize_Effect][OnTextChanged_Static] Exception: " + exception.Message.ToString());
            }
        }

        /// <summary>
        /// Copies the breathing picker's colour into the selected effect's value boxes and
        /// m_settings. Nothing is redrawn.
        /// </summary>
        private void OnMouseLeftButtonDown_Breathing(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Stops OnTextChanged_Breathing from validating while the boxes are written.
                m_bUsingPicker = true;

                ColorElements color = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB();
                m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(color.R));
                m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(color.G));
                m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(color.B));

                m_settings[lvEffect.SelectedIndex].iColor[0] = Convert.ToInt32(color.R);
                m_settings[lvEffect.SelectedIndex].iColor[1] = Convert.ToInt32(color.G);
                m_settings[lvEffect.SelectedIndex].iColor[2] = Convert.ToInt32(color.B);

                m_bUsingPicker = false;
                btnSave.IsEnabled = true;
            }
            catch (Exception exception)
            {
                OutputDebugString("[Claymore][Customize_Effect][OnMouseLeftButtonDown_Breathing] Exception: " + exception.Message.ToString());
            }
        }

        /// <summary>
        /// Updates the breathing colour while the left button is dragged across the picker.
        /// </summary>
        private void OnPreviewMouseMove_Breathing(object sender, MouseEventArgs e)
        {
            try
            {
                // Without the left button held, the move is ignored.
                if (e.LeftButton != MouseButtonState.Pressed)
                    return;

                m_bUsingPicker = true;

                ColorElements color = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB();
                m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(color.R));
                m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(color.G));
                m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(color.B));

                m_settings[lvEffect.SelectedIndex].iColor[0] = Convert.ToInt32(color.R);
                m_settings[lvEffect.SelectedIndex].iColor[1] = Convert.ToInt32(color.G);
                m_settings[lvEffect.SelectedIndex].iColor[2] = Convert.ToInt32(color.B);

                m_bUsingPicker = false;
                btnSave.IsEnabled = true;
            }
            catch (Exception exception)
            {
                OutputDebugString("[Claymore][Customize_Effect][OnPreviewMouseMove_Breathing] Exception: " + exception.Message.ToString());
            }
        }

        /// <summary>
        /// Maps the three breathing speed buttons to iSpeed 0, 1 and 2 for the selected effect.
        /// </summary>
        private void OnCheck_RadioButton_Breathing(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender as RadioButton == rbSpeed_Slow_Breathing)
                {
                    // The speed is stored only when the button's state is checked, so an event
                    // from a button being cleared changes nothing.
                    if (rbSpeed_Slow_Breathing.IsChecked == true)
                        m_settings[lvEffect.SelectedIndex].iSpeed = 0;
                }
                else if (sender as RadioButton == rbSpeed_Normal_Breathing)
                {
                    if (rbSpeed_Normal_Breathing.IsChecked == true)
                        m_settings[lvEffect.SelectedIndex].iSpeed = 1;
                }
                else if (sender as RadioButton == rbSpeed_Fast_Breathing)
                {
                    if (rbSpeed_Fast_Breathing.IsChecked == true)
                        m_settings[lvEffect.SelectedIndex].iSpeed = 2;
                }
                // Save is enabled for any sender, even one that matched no button.
                btnSave.IsEnabled = true;
            }
            catch (Exception exception)
            {
                OutputDebugString("[Claymore][Customize_Effect][OnCheck_RadioButton_Breathing] Exception: " + exception.Message.ToString());
            }
        }

        private void OnClick_Breathing(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same validation as the static handler, using the breathing controls and their own
        /// last-valid fields, but it does not redraw the colour.
        /// </summary>
        private void OnTextChanged_Breathing(object Sender, TextChangedEventArgs e)
        {
            try
            {
                if (m_bUsingPicker)
                    return;

                if (!m_bUsingPicker)
                {

                    // A negative channel resets all three breathing boxes to the last valid colour
                    // before the range check.
                    if (ucColorR_Breathing.getValue() < 0 || ucColorG_Breathing.getValue() < 0 || ucColorB_Breathing.getValue() < 0)
                    {
                        ucColorR_Breathing.setValue(m_iLastColorR_Breathing);
                        ucColorG_Breathing.setValue(m_iLastColorG_Breathing);
                        ucColorB_Breathing.setValue(m_iLastColorB_Breathing);
                    }
                    //5 不可超過範圍x=81.4-y/1.732    x=y+81.404/1.732 y>0  y<248
                    System.Windows.Point aa = ucColorPicker_Breathing.RGBtoHSL(ucColorR_Breathing.getValue(), ucColorG_Breathing.getValue(), ucColorB_Breathing.getValue());

                    // Uses the same bounds as the static check. For example, Y = 0 allows only X =
                    // 47.
                    if (aa.X >= Math.Round((81.4 - aa.Y) / 1.732, 0) && aa.X <= Math.Round((aa.Y + 81.404) / 1.732, 0)
                        && aa.Y >= 0 && aa.Y <= ucColorPicker_Breathing.TriangleGrid.Height)
                    {
                        m_iLastColorR_Breathing = ucColorR_Breathing.getValue();
                        m_iLastColorG_Breathing = ucColorG_Breathing.getValue();
                        m_iLastColorB_Breathing = ucColorB_Breathing.getValue();
                    }
                    else
                    {
                        // As in the static handler, only the R box's flag decides whether an
                        // out-of-range value is left in place. In that case Save is not enabled.
                        if (ucColorR_Breathing.bDoNotTriggerTextChange)
                            return;
                        else
                        {
                            ucColorR_Breathing.setValue(m_iLastColorR_Breathing);
                            ucColorG_Breathing.setValue(m_iLastColorG_Breathing);
                            ucColorB_Breathing.setValue(m_iLastColorB_Breathing);
                        }
                    }
                }
                // Reached after a valid value or a restore.
                btnSave.IsEnabled = true;
            }
            catch (Exception exception)
            {
                OutputDebugString("[Claymore][Customize_Effect][OnTextChanged_Breathing] Exception: " + exception.Message.ToString());
            }
        }

        /// <summary>
        /// The colour-cycle speed buttons write the same iSpeed field with the same 0, 1 and 2
        /// mapping as the breathing buttons.
        /// </summary>
        private void OnCheck_RadioButton_ColorCycle(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender as RadioButton == rbSpeed_Slow_ColorCycle)
                {
                    // The write happens only when the sender is now checked.
                    if (rbSpeed_Slow_ColorCycle.IsChecked == true)
                        m_settings[lvEffect.SelectedIndex].iSpeed = 0;
                }
                else if (sender as RadioButton == rbSpeed_Normal_ColorCycle)
                {
                    if (rbSpeed_Normal_ColorCycle.IsChecked == true)
                        m_settings[lvEffect.SelectedIndex].iSpeed = 1;
                }
                else if (sender as RadioButton == rbSpeed_Fast_ColorCycle)
                {
                    if (rbSpeed_Fast_ColorCycle.IsChecked == true)
                        m_settings[lvEffect.SelectedIndex].iSpeed = 2;
                }
                btnSave.IsEnabled = true;
            }
            catch (Exception exception)
            {
                OutputDebugString("[Claymore][Customize_Effect][OnCheck_RadioButton_ColorCycle] Exception: " + exception.Message.ToString());
            }
        }

        /// <summary>
        /// Copies the wave picker's colour into the selected effect's boxes and m_settings. No
        /// redraw is triggered.
        /// </summary>
        private void OnMouseLeftButtonDown_Wave(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Guards the text-change handlers while the boxes are written.
                m_bUsingPicker = true;

                ColorElements color = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB();
                m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(color.R));
                m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(color.G));
                m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(color.B));

                m_settings[lvEffect.SelectedIndex].iColor[0] = Convert.ToInt32(color.R);
                m_settings[lvEffect.SelectedIndex].iColor[1] = Convert.ToInt32(color.G);
                m_settings[lvEffect.SelectedIndex].iColor[2] = Convert.ToInt32(color.B);

                m_bUsingPicker = false;
                btnSave.IsEnabled = true;
            }
            catch (Exception exception)
            {
                OutputDebugString("[Claymore][Customize_Effect][OnMouseLeftButtonDown_Wave] Exception: " + exception.Message.ToString());
            }
        }

        /// <summary>
        /// Drag version of the wave picker handler. It acts only while the left button is pressed.
        /// </summary>
        private void OnPreviewMouseMove_Wave(object sender, MouseEventArgs e)
        {
            try
            {
                // Moves without the left button held return before the picker flag is set.
                if (e.LeftButton != MouseButtonState.Pressed)
                    return;

                m_bUsingPicker = true;

                ColorElements color = m_colorPicker[lvEffect.SelectedIndex].HSLtoRGB();
                m_colorR[lvEffect.SelectedIndex].setValue(Convert.ToInt32(color.R));
                m_colorG[lvEffect.SelectedIndex].setValue(Convert.ToInt32(color.G));
                m_colorB[lvEffect.SelectedIndex].setValue(Convert.ToInt32(color.B));

                m_settings[lvEffect.SelectedIndex].iColor[0] = Convert.ToInt32(color.R);
                m_settings[lvEffect.SelectedIndex].iColor[1] = Convert.ToInt32(color.G);
                m_settings[lvEffect.SelectedIndex].iColor[2] = Convert.ToInt32(color.B);

                m_bUsingPicker = false;
                btnSave.IsEnabled = true;
            }
            catch (Exception exception)
            {
                OutputDebugString("[Claymore][Customize_Effect][OnPreviewMouseMove_Wave] Exception: " + exception.Message.ToString());
            }
        }

        /// <summary>
        /// Clicking the list shows the effect list and hides the add-effect list.
        /// </summary>
        private void OnMouseLeftButtonDown_ListView(object sender, MouseButtonEventArgs e)
        {
            try
            {
                lvEffect.Visibility = Visibility.Visible;
                lvAddEffect.Visibility = Visibility.Hidden;
            }
            catch (Exception exception)
            {
                OutputDebugString("[Claymore][Customize_Effect][OnMouseLeftButtonDown_ListView] Exception: " + exception.Message.ToString());
            }
        }
    }
}
