/*
 * Handles the key grid and effect selection for the Customize_Effect control. The key checkboxes
 * are held in ckKey, indexed by first index 12–15 and second index 0–4. One set of methods moves
 * them between a compact hidden layout and a visible layout and sets their size. ShowEffect picks
 * which effect settings canvas is shown. SetEffectArray and GetMultiStaticParameters turn the
 * checked boxes into per-key effect ids and static colors for the entry selected in lvEffect.
 * EmptyEffectArray deletes an entry and shifts the later ones down, and AddColorPicker binds the
 * matching color controls to an entry. All of them share one numbering of effect ids: 0 Static, 1
 * Breathing, 2 Color Cycle, 3 Reactive, 4 Wave, 5 Ripple, 6 Starry Night, 7 Quicksand, 8 Current,
 * 9 Rain Drop.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.Windows.Media.Effects;

namespace ZALDENIX
{
    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Moves the keypad checkboxes into the compact layout and hides them. Left edges run from
        /// 814 to 890, and each row of keys shares one top value, going down in steps of about 26
        /// from 128 to 231. This sets the same positions, sizes and visibility as HideKeyPad_105.
        /// </summary>
        void HideKeyPad()
        {
            // Each block below sets iTop once, and every checkbox in that row is placed at that
            // top.
            int iTop;


            // Startup Button
            iTop = 128; Canvas.SetLeft(ckKey[12, 4], 814); Canvas.SetTop(ckKey[12, 4], iTop); ckKey[12, 4].Visibility = Visibility.Hidden;
            // The left offsets step by about 25 (814, 840, 865, 890), so four checkboxes sit side
            // by side in this row.
            Canvas.SetLeft(ckKey[13, 4], 840); Canvas.SetTop(ckKey[13, 4], iTop); ckKey[13, 4].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[14, 4], 865); Canvas.SetTop(ckKey[14, 4], iTop); ckKey[14, 4].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[15, 4], 890); Canvas.SetTop(ckKey[15, 4], iTop); ckKey[15, 4].Visibility = Visibility.Hidden;

            // Controller
            iTop = 154; Canvas.SetLeft(ckKey[12, 0], 814); Canvas.SetTop(ckKey[12, 0], iTop); ckKey[12, 0].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[13, 0], 840); Canvas.SetTop(ckKey[13, 0], iTop); ckKey[13, 0].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[14, 0], 865); Canvas.SetTop(ckKey[14, 0], iTop); ckKey[14, 0].Visibility = Visibility.Hidden;

            // Position [15,1] is never placed in this layout. This box is 43 high, which spans the
            // Controller top (154) and the Aura Sync top (180) 26 below, so it fills the height of
            // two rows in column 890. ShowKeyPad_105 sets it to 45 instead.
            ckKey[15, 0].Height = 43;
            Canvas.SetLeft(ckKey[15, 0], 890); Canvas.SetTop(ckKey[15, 0], iTop); ckKey[15, 0].Visibility = Visibility.Hidden;


            // Aura Sync
            iTop = 180; Canvas.SetLeft(ckKey[12, 1], 814); Canvas.SetTop(ckKey[12, 1], iTop); ckKey[12, 1].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[13, 1], 840); Canvas.SetTop(ckKey[13, 1], iTop); ckKey[13, 1].Visibility = Visibility.Hidden;
            // This row has only three boxes, because the fourth column is taken by the tall [15,0]
            // box above.
            Canvas.SetLeft(ckKey[14, 1], 864); Canvas.SetTop(ckKey[14, 1], iTop); ckKey[14, 1].Visibility = Visibility.Hidden;
            
            // Caps Lock
            iTop = 205; Canvas.SetLeft(ckKey[12, 2], 814); Canvas.SetTop(ckKey[12, 2], iTop); ckKey[12, 2].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[13, 2], 839); Canvas.SetTop(ckKey[13, 2], iTop); ckKey[13, 2].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[14, 2], 865); Canvas.SetTop(ckKey[14, 2], iTop); ckKey[14, 2].Visibility = Visibility.Hidden;

            // The same two-row trick as [15,0] is used here. Position [15,3] is not placed, so
            // [15,2] is 45 high and spans Caps Lock (205) and Left Shift (231). The visible layout
            // uses 43.
            ckKey[15, 2].Height = 45;
            Canvas.SetLeft(ckKey[15, 2], 890); Canvas.SetTop(ckKey[15, 2], iTop); ckKey[15, 2].Visibility = Visibility.Hidden;

            // Left Shift
            iTop = 231; ckKey[13, 3].Width = 42; Canvas.SetLeft(ckKey[13, 3], 814); Canvas.SetTop(ckKey[13, 3], iTop); ckKey[13, 3].Visibility = Visibility.Hidden;
            // Position [12,3] is not placed in this row. Instead [13,3] was widened to 42 and
            // starts at 814, so it covers the first two slots (814 to 856), and [14,3] follows at
            // 865.
            Canvas.SetLeft(ckKey[14, 3], 865); Canvas.SetTop(ckKey[14, 3], iTop); ckKey[14, 3].Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Places the same checkboxes in the wider visible layout and makes them visible. Left
        /// edges run from 892 to 971, and the tops run 142, 166, 194, 221 and 247. Sizes change
        /// with the layout, so hiding must go through HideKeyPad or HideKeyPad_105 to restore the
        /// compact sizes.
        /// </summary>
        void ShowKeyPad_105()
        {
            // The row top is reused by every checkbox in the block, as in the hidden layout.
            int iTop;

            // Startup Button
            iTop = 142; Canvas.SetLeft(ckKey[12, 4], 892); Canvas.SetTop(ckKey[12, 4], iTop); ckKey[12, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[13, 4], 919); Canvas.SetTop(ckKey[13, 4], iTop); ckKey[13, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[14, 4], 944); Canvas.SetTop(ckKey[14, 4], iTop); ckKey[14, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[15, 4], 971); Canvas.SetTop(ckKey[15, 4], iTop); ckKey[15, 4].Visibility = Visibility.Visible;

            // Controller
            iTop = 166; Canvas.SetLeft(ckKey[12, 0], 892); Canvas.SetTop(ckKey[12, 0], iTop); ckKey[12, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[13, 0], 919); Canvas.SetTop(ckKey[13, 0], iTop); ckKey[13, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[14, 0], 944); Canvas.SetTop(ckKey[14, 0], iTop); ckKey[14, 0].Visibility = Visibility.Visible;

            // Rows here are 28 apart (166 to 194), so the two-row box grows to 45, compared with
            // 43 when hidden.
            ckKey[15, 0].Height = 45;
            Canvas.SetLeft(ckKey[15, 0], 971); Canvas.SetTop(ckKey[15, 0], iTop); ckKey[15, 0].Visibility = Visibility.Visible;

            // Aura Sync
            iTop = 194; Canvas.SetLeft(ckKey[12, 1], 892); Canvas.SetTop(ckKey[12, 1], iTop); ckKey[12, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[13, 1], 919); Canvas.SetTop(ckKey[13, 1], iTop); ckKey[13, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[14, 1], 944); Canvas.SetTop(ckKey[14, 1], iTop); ckKey[14, 1].Visibility = Visibility.Visible;

            // Caps Lock
            iTop = 221; Canvas.SetLeft(ckKey[12, 2], 892); Canvas.SetTop(ckKey[12, 2], iTop); ckKey[12, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[13, 2], 919); Canvas.SetTop(ckKey[13, 2], iTop); ckKey[13, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[14, 2], 944); Canvas.SetTop(ckKey[14, 2], iTop); ckKey[14, 2].Visibility = Visibility.Visible;
            // Caps Lock to Left Shift is 26 apart here (221 to 247), so this two-row box is 43
            // high. That is the reverse of the hidden layout, which uses 45.
            ckKey[15, 2].Height = 43;
            Canvas.SetLeft(ckKey[15, 2], 971); Canvas.SetTop(ckKey[15, 2], iTop); ckKey[15, 2].Visibility = Visibility.Visible;

            // Left Shift
            iTop = 247; ckKey[13, 3].Width = 44; Canvas.SetLeft(ckKey[13, 3], 892); Canvas.SetTop(ckKey[13, 3], iTop); ckKey[13, 3].Visibility = Visibility.Visible;
            // [13,3] is widened to 44 at 892, so it ends at 936, and [14,3] starts at 944.
            // Together they fill the Left Shift row.
            Canvas.SetLeft(ckKey[14, 3], 944); Canvas.SetTop(ckKey[14, 3], iTop); ckKey[14, 3].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Restores the compact hidden layout after ShowKeyPad_105. It uses the same left, top,
        /// height and width values as HideKeyPad, so the sizes that ShowKeyPad_105 changed go back
        /// to 43, 45 and 42.
        /// </summary>
        void HideKeyPad_105()
        {
            int iTop;

            // Startup Button
            iTop = 128;
            Canvas.SetLeft(ckKey[12, 4], 814); Canvas.SetTop(ckKey[12, 4], iTop); ckKey[12, 4].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[13, 4], 840); Canvas.SetTop(ckKey[13, 4], iTop); ckKey[13, 4].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[14, 4], 865); Canvas.SetTop(ckKey[14, 4], iTop); ckKey[14, 4].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[15, 4], 890); Canvas.SetTop(ckKey[15, 4], iTop); ckKey[15, 4].Visibility = Visibility.Hidden;

            // Controller
            iTop = 154;
            Canvas.SetLeft(ckKey[12, 0], 814); Canvas.SetTop(ckKey[12, 0], iTop); ckKey[12, 0].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[13, 0], 840); Canvas.SetTop(ckKey[13, 0], iTop); ckKey[13, 0].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[14, 0], 865); Canvas.SetTop(ckKey[14, 0], iTop); ckKey[14, 0].Visibility = Visibility.Hidden;
            // Undoes the 45 height that ShowKeyPad_105 gave this two-row box.
            ckKey[15, 0].Height = 43;
            Canvas.SetLeft(ckKey[15, 0], 890); Canvas.SetTop(ckKey[15, 0], iTop); ckKey[15, 0].Visibility = Visibility.Hidden;

            // Aura Sync
            iTop = 180;
            Canvas.SetLeft(ckKey[12, 1], 814); Canvas.SetTop(ckKey[12, 1], iTop); ckKey[12, 1].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[13, 1], 840); Canvas.SetTop(ckKey[13, 1], iTop); ckKey[13, 1].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[14, 1], 864); Canvas.SetTop(ckKey[14, 1], iTop); ckKey[14, 1].Visibility = Visibility.Hidden;

            // Caps Lock
            iTop = 205;
            Canvas.SetLeft(ckKey[12, 2], 814); Canvas.SetTop(ckKey[12, 2], iTop); ckKey[12, 2].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[13, 2], 839); Canvas.SetTop(ckKey[13, 2], iTop); ckKey[13, 2].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[14, 2], 865); Canvas.SetTop(ckKey[14, 2], iTop); ckKey[14, 2].Visibility = Visibility.Hidden;
            // Undoes the 43 height that ShowKeyPad_105 gave this box.
            ckKey[15, 2].Height = 45;
            Canvas.SetLeft(ckKey[15, 2], 890); Canvas.SetTop(ckKey[15, 2], iTop); ckKey[15, 2].Visibility = Visibility.Hidden;

            // Left Shift
            iTop = 231;
            // Restores the narrower hidden width of 42 before the box is moved back to 814.
            ckKey[13, 3].Width = 42;
            Canvas.SetLeft(ckKey[13, 3], 814); Canvas.SetTop(ckKey[13, 3], iTop); ckKey[13, 3].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[14, 3], 865); Canvas.SetTop(ckKey[14, 3], iTop); ckKey[14, 3].Visibility = Visibility.Hidden;
        }


        /// <summary>
        /// Shows the settings canvas for one effect id. All ten canvases are hidden first, so at
        /// most one is visible afterwards. An id with no case, such as -1 or 10, leaves every
        /// canvas hidden.
        /// </summary>
        void ShowEffect(int iEffectId)
        {
            Canvas_Static.Visibility = Visibility.Hidden;
            Canvas_Breathing.Visibility = Visibility.Hidden;
            Canvas_ColorCycle.Visibility = Visibility.Hidden;
            Canvas_Wave.Visibility = Visibility.Hidden;
            Canvas_Ripple.Visibility = Visibility.Hidden;
            Canvas_Reactive.Visibility = Visibility.Hidden;
            Canvas_StarryNight.Visibility = Visibility.Hidden;
            Canvas_Quicksand.Visibility = Visibility.Hidden;
            Canvas_Current.Visibility = Visibility.Hidden;
            Canvas_RainDrop.Visibility = Visibility.Hidden;

            // Case 3 is Reactive and 4 is Wave. This matches the ids that AddColorPicker assigns,
            // not the order of the canvas list above.
            switch (iEffectId)
            {
                case 0:
                    Canvas_Static.Visibility = Visibility.Visible;
                    break;
                case 1:
                    Canvas_Breathing.Visibility = Visibility.Visible;
                    break;
                case 2:
                    Canvas_ColorCycle.Visibility = Visibility.Visible;
                    break;
                case 4:
                    Canvas_Wave.Visibility = Visibility.Visible;
                    break;
                case 5:
                    Canvas_Ripple.Visibility = Visibility.Visible;
                    break;
                case 3:
                    Canvas_Reactive.Visibility = Visibility.Visible;
                    break;
                case 6:
                    Canvas_StarryNight.Visibility = Visibility.Visible;
                    break;
                case 7:
                    Canvas_Quicksand.Visibility = Visibility.Visible;
                    break;
                case 8:
                    Canvas_Current.Visibility = Visibility.Visible;
                    break;
                case 9:
                    Canvas_RainDrop.Visibility = Visibility.Visible;
                    break;
            }
        }

        /// <summary>
        /// Turns the current checkbox states into per-key data for the effect entry selected in
        /// lvEffect. The first index runs to COL and the second to 8. For each key the result
        /// depends on its state. A checked, enabled key is marked as owned by this entry and gets
        /// the effect id. An unchecked key is released and marked 254. A checked but disabled key
        /// is skipped. lvEffect must have a selection, because SelectedIndex indexes m_bCheckedKey
        /// and m_iEffectId.
        /// </summary>
        void SetEffectArray()
        {
            for (int byteRow = 0; byteRow < COL; byteRow++)
            {
                for (int byteCol = 0; byteCol < 8; byteCol++)
                {
                    // IsChecked is a nullable bool, so comparing with true treats an indeterminate
                    // (null) box as not checked.
                    if (ckKey[byteRow, byteCol].IsChecked == true && ckKey[byteRow, byteCol].IsEnabled == true)
                    {
                        m_bCheckedKey[lvEffect.SelectedIndex, byteRow, byteCol] = true;

                        // Both branches store the entry's effect id, so a Static key gets 0 and,
                        // for example, a Wave key gets 4. Convert.ToByte would throw
                        // OverflowException for an id outside 0–255.
                        if (m_iEffectId[lvEffect.SelectedIndex] == 0) //Static
                        {
                            m_byteSelectEffectArray[byteRow, byteCol] = 0;
                        }
                        else
                        {
                            m_byteSelectEffectArray[byteRow, byteCol] = Convert.ToByte(m_iEffectId[lvEffect.SelectedIndex]);
                        }

                        // Only Breathing, Wave, Ripple and Quicksand keys also record their id in
                        // CheckArrary, in the slot given by iKeyCheckCount.
                        if (m_iEffectId[lvEffect.SelectedIndex] == 1 ||  // Breathing
                            m_iEffectId[lvEffect.SelectedIndex] == 4 ||  // Wave
                            m_iEffectId[lvEffect.SelectedIndex] == 5 ||  // Ripple
                            m_iEffectId[lvEffect.SelectedIndex] == 7)    // Quicksand
                        {
                            CheckArrary[byteRow, byteCol].iEffect[iKeyCheckCount] = Convert.ToByte(m_iEffectId[lvEffect.SelectedIndex]);
                        }
                    }
                    else if (ckKey[byteRow, byteCol].IsChecked == false)
                    {
                        // This branch runs for any unchecked box, enabled or not. A box that is
                        // checked but disabled reaches neither branch, and its entries stay
                        // unchanged.
                        m_bCheckedKey[lvEffect.SelectedIndex, byteRow, byteCol] = false;

                        // 254 (0xFE) marks a key with no effect. EmptyEffectArray writes the same
                        // marker when it releases keys.
                        m_byteSelectEffectArray[byteRow, byteCol] = (byte)254;
                    }
                }
            }
        }

        // Get Multi static parameters
        void GetMultiStaticParameters()
        {
            // If effect index = 0 and one Key Checked        
            if (m_iEffectId[lvEffect.SelectedIndex] == 0) //Static
            {
                // Runs only when the selected entry is Static. An enabled checked key gets the
                // entry's three iColor components in byteColor slots 0–2, and an enabled unchecked
                // key is set to 0,0,0. Disabled keys keep whatever color they had. Convert.ToByte
                // throws OverflowException if a component is outside 0–255, for example 256.
                for (int byteRow = 0; byteRow < COL; byteRow++)
                {
                    for (int byteCol = 0; byteCol < 8; byteCol++)
                    {
                        if (ckKey[byteRow, byteCol].IsChecked == true && ckKey[byteRow, byteCol].IsEnabled == true)
                        {
                            m_multiColor.byteColor[byteRow, byteCol, 0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[0]);
                            m_multiColor.byteColor[byteRow, byteCol, 1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[1]);
                            m_multiColor.byteColor[byteRow, byteCol, 2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[2]);
                        }
                        // This is a separate test, not an else. A key with IsChecked null matches
                        // neither test and keeps its color.
                        if (ckKey[byteRow, byteCol].IsChecked == false && ckKey[byteRow, byteCol].IsEnabled == true)
                        {
                            m_multiColor.byteColor[byteRow, byteCol, 0] = Convert.ToByte(0);
                            m_multiColor.byteColor[byteRow, byteCol, 1] = Convert.ToByte(0);
                            m_multiColor.byteColor[byteRow, byteCol, 2] = Convert.ToByte(0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the effect entry at iSelectedIndex. It first re-enables the first lvAddEffect
        /// item and releases every key that entry owned. Then it shifts all later entries in
        /// m_iEffectId and m_bCheckedKey down one slot. Releasing must come first, because after
        /// the shift slot iSelectedIndex holds the next entry's keys. The shift doesn't move the
        /// color picker lists that AddColorPicker fills.
        /// </summary>
        void EmptyEffectArray(int iSelectedIndex)
        {
            ((ListViewItem)lvAddEffect.Items[0]).IsEnabled = true;

            for (int byteRow = 0; byteRow < COL; byteRow++)
            {
                for (int byteCol = 0; byteCol < 8; byteCol++)
                {
                    // Only keys recorded for the deleted entry are reset. Keys of other entries
                    // keep their checked and disabled state.
                    if (m_bCheckedKey[iSelectedIndex, byteRow, byteCol] == true)
                    {
                        // 0xFE is the same no-effect marker SetEffectArray uses for unchecked
                        // keys.
                        m_byteSelectEffectArray[byteRow, byteCol] = 0xFE;
                        m_bCheckedKey[iSelectedIndex, byteRow, byteCol] = false;
                        ckKey[byteRow, byteCol].IsChecked = false;
                        ckKey[byteRow, byteCol].IsEnabled = true;
                    }
                }
            }

            int[] iTmpEffectId = new int[EFFECT_SIZE];
            // Slots before the deleted index keep their ids, and each later slot takes the id from
            // the next slot. For example, with four slots and index 1, ids [a,b,c,d] become
            // [a,c,d,-1].
            for (int iListBoxSize = 0; iListBoxSize < EFFECT_SIZE; iListBoxSize++)
            {
                if (iListBoxSize < iSelectedIndex)
                {
                    iTmpEffectId[iListBoxSize] = m_iEffectId[iListBoxSize];
                }
                else
                {
                    // The last slot has no next slot to copy from, so it is set to -1, which marks
                    // an unused entry.
                    if ((iListBoxSize + 1) >= EFFECT_SIZE)
                    {
                        iTmpEffectId[iListBoxSize] = -1;
                    }
                    else
                    {
                        iTmpEffectId[iListBoxSize] = m_iEffectId[iListBoxSize + 1];
                    }
                }
                // Writing back inside the loop works because slot i+1 is read at step i, before
                // step i+1 overwrites it.
                m_iEffectId[iListBoxSize] = iTmpEffectId[iListBoxSize];
            }

            // The same shift is applied to the key ownership grid, one row-and-column plane per
            // entry.
            bool[, ,] bTmpCheck = new bool[EFFECT_SIZE, COL, 8];
            for (int iListBoxSize = 0; iListBoxSize < EFFECT_SIZE; iListBoxSize++)
            {
                for (int byteRow = 0; byteRow < COL; byteRow++)
                {
                    for (int byteCol = 0; byteCol < 8; byteCol++)
                    {
                        if (iListBoxSize < iSelectedIndex)
                        {
                            bTmpCheck[iListBoxSize, byteRow, byteCol] = m_bCheckedKey[iListBoxSize, byteRow, byteCol];
                        }
                        else
                        {
                            if ((iListBoxSize + 1) >= EFFECT_SIZE)
                            {
                                // The vacated last entry owns no keys.
                                bTmpCheck[iListBoxSize, byteRow, byteCol] = false;
                            }
                            else
                            {
                                bTmpCheck[iListBoxSize, byteRow, byteCol] = m_bCheckedKey[iListBoxSize + 1, byteRow, byteCol];
                            }
                        }
                        m_bCheckedKey[iListBoxSize, byteRow, byteCol] = bTmpCheck[iListBoxSize, byteRow, byteCol];
                    }
                }
            }
        }

        /// <summary>
        /// Finds the effect id of the item chosen in lvAddEffect and binds that effect's picker and
        /// R, G and B controls to an effect entry. If m_bDotSetEffect is set, the four controls are
        /// appended as a new entry. Otherwise they replace the entry at iSelectedLvEffect, which
        /// must already exist in all four lists.
        /// </summary>
        void AddColorPicker(ListView listView, int iSelectedLvEffect)
        {

            // -1 means no name matched. No case handles it, so nothing is added or replaced.
            int iEffectAdd = -1;

            // The effect is chosen by checking whether the item's text contains the localized name
            // for the current MainPage.LANGUAGECODE. Names are tried in this fixed order and the
            // first match wins. A null SelectedValue makes the ToString call throw
            // NullReferenceException.
            if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Static")))
            {
                iEffectAdd = 0;
            }
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Breathing")))
            {
                iEffectAdd = 1;
            }
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Color Cycle")))
            {
                iEffectAdd = 2;
            }
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Wave")))
            {
                iEffectAdd = 4;
            }
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Ripple")))
            {
                iEffectAdd = 5;
            }
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Reactive")))
            {
                iEffectAdd = 3;
            }
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Starry Night")))
            {
                iEffectAdd = 6;
            }
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Quicksand")))
            {
                iEffectAdd = 7;
            }
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Current")))
            {
                iEffectAdd = 8;
            }
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Rain Drop")))
            {
                iEffectAdd = 9;
            }
            // Each case binds the controls of its own effect canvas. The ids match those used by
            // ShowEffect, with 3 for Reactive and 4 for Wave.
            switch (iEffectAdd)
            {
                case 0: // Static
                    // In append mode the four lists grow together, so index n in each one refers
                    // to the same effect entry.
                    if (m_bDotSetEffect)
                    {
                        m_colorPicker.Add(ucColorPicker_Static);
                        m_colorR.Add(ucColorR_Static);
                        m_colorG.Add(ucColorG_Static);
                        m_colorB.Add(ucColorB_Static);
                    }
                    else
                    {
                        m_colorPicker[iSelectedLvEffect] = ucColorPicker_Static;
                        m_colorR[iSelectedLvEffect] = ucColorR_Static;
                        m_colorG[iSelectedLvEffect] = ucColorG_Static;
                        m_colorB[iSelectedLvEffect] = ucColorB_Static;
                    }
                    break;
                case 1: // Breathing
                    if (m_bDotSetEffect)
                    {
                        m_colorPicker.Add(ucColorPicker_Breathing);
                        m_colorR.Add(ucColorR_Breathing);
                        m_colorG.Add(ucColorG_Breathing);
                        m_colorB.Add(ucColorB_Breathing);
                    }
                    else
                    {
                        m_colorPicker[iSelectedLvEffect] = ucColorPicker_Breathing;
                        m_colorR[iSelectedLvEffect] = ucColorR_Breathing;
                        m_colorG[iSelectedLvEffect] = ucColorG_Breathing;
                        m_colorB[iSelectedLvEffect] = ucColorB_Breathing;
                    }
                    break;
                case 2: // Color Cycle
                    if (m_bDotSetEffect)
                    {
                        m_colorPicker.Add(ucColorPicker_ColorCycle);
                        m_colorR.Add(ucColorR_ColorCycle);
                        m_colorG.Add(ucColorG_ColorCycle);
                        m_colorB.Add(ucColorB_ColorCycle);
                    }
                    else
                    {
                        m_colorPicker[iSelectedLvEffect] = ucColorPicker_ColorCycle;
                        m_colorR[iSelectedLvEffect] = ucColorR_ColorCycle;
                        m_colorG[iSelectedLvEffect] = ucColorG_ColorCycle;
                        m_colorB[iSelectedLvEffect] = ucColorB_ColorCycle;
                    }
                    break;
                case 4: // Wave
                    if (m_bDotSetEffect)
                    {
                        m_colorPicker.Add(ucColorPicker_Wave);
                        m_colorR.Add(ucColorR_Wave);
                        m_colorG.Add(ucColorG_Wave);
                        m_colorB.Add(ucColorB_Wave);
                    }
                    else
                    {
                        m_colorPicker[iSelectedLvEffect] = ucColorPicker_Wave;
                        m_colorR[iSelectedLvEffect] = ucColorR_Wave;
                        m_colorG[iSelectedLvEffect] = ucColorG_Wave;
                        m_colorB[iSelectedLvEffect] = ucColorB_Wave;
                    }
                    break;
                case 5: // Ripple
                    if (m_bDotSetEffect)
                    {
                        m_colorPicker.Add(ucColorPicker_Ripple);
                        m_colorR.Add(ucColorR_Ripple);
                        m_colorG.Add(ucColorG_Ripple);
                        m_colorB.Add(ucColorB_Ripple);
                    }
                    else
                    {
                        m_colorPicker[iSelectedLvEffect] = ucColorPicker_Ripple;
                        m_colorR[iSelectedLvEffect] = ucColorR_Ripple;
                        m_colorG[iSelectedLvEffect] = ucColorG_Ripple;
                        m_colorB[iSelectedLvEffect] = ucColorB_Ripple;
                    }
                    break;
                case 3: // Reactive
                    if (m_bDotSetEffect)
                    {
                        m_colorPicker.Add(ucColorPicker_Reactive);
                        m_colorR.Add(ucColorR_Reactive);
                        m_colorG.Add(ucColorG_Reactive);
                        m_colorB.Add(ucColorB_Reactive);
                    }
                    else
                    {
                        m_colorPicker[iSelectedLvEffect] = ucColorPicker_Reactive;
                        m_colorR[iSelectedLvEffect] = ucColorR_Reactive;
                        m_colorG[iSelectedLvEffect] = ucColorG_Reactive;
                        m_colorB[iSelectedLvEffect] = ucColorB_Reactive;
                    }
                    break;
                case 6: // Starry Night
                    if (m_bDotSetEffect)
                    {
                        m_colorPicker.Add(ucColorPicker_StarryNight);
                        m_colorR.Add(ucColorR_StarryNight);
                        m_colorG.Add(ucColorG_StarryNight);
                        m_colorB.Add(ucColorB_StarryNight);
                    }
                    else
                    {
                        m_colorPicker[iSelectedLvEffect] = ucColorPicker_StarryNight;
                        m_colorR[iSelectedLvEffect] = ucColorR_StarryNight;
                        m_colorG[iSelectedLvEffect] = ucColorG_StarryNight;
                        m_colorB[iSelectedLvEffect] = ucColorB_StarryNight;
                    }
                    break;
                case 7: // Quicksand
                    if (m_bDotSetEffect)
                    {
                        m_colorPicker.Add(ucColorPicker_Quicksand);
                        m_colorR.Add(ucColorR_Quicksand);
                        m_colorG.Add(ucColorG_Quicksand);
                        m_colorB.Add(ucColorB_Quicksand);
                    }
                    else
                    {
                        m_colorPicker[iSelectedLvEffect] = ucColorPicker_Quicksand;
                        m_colorR[iSelectedLvEffect] = ucColorR_Quicksand;
                        m_colorG[iSelectedLvEffect] = ucColorG_Quicksand;
                        m_colorB[iSelectedLvEffect] = ucColorB_Quicksand;
                    }
                    break;
                case 8: // Current
                    if (m_bDotSetEffect)
                    {
                        m_colorPicker.Add(ucColorPicker_Current);
                        m_colorR.Add(ucColorR_Current);
                        m_colorG.Add(ucColorG_Current);
                        m_colorB.Add(ucColorB_Current);
                    }
                    else
                    {
                        m_colorPicker[iSelectedLvEffect] = ucColorPicker_Current;
                        m_colorR[iSelectedLvEffect] = ucColorR_Current;
                        m_colorG[iSelectedLvEffect] = ucColorG_Current;
                        m_colorB[iSelectedLvEffect] = ucColorB_Current;
                    }
                    break;
                case 9: // Rain Drop
                    if (m_bDotSetEffect)
                    {
                        m_colorPicker.Add(ucColorPicker_RainDrop);
                        m_colorR.Add(ucColorR_RainDrop);
                        m_colorG.Add(ucColorG_RainDrop);
                        m_colorB.Add(ucColorB_RainDrop);
                    }
                    else
                    {
                        m_colorPicker[iSelectedLvEffect] = ucColorPicker_RainDrop;
                        m_colorR[iSelectedLvEffect] = ucColorR_RainDrop;
                        m_colorG[iSelectedLvEffect] = ucColorG_RainDrop;
                        m_colorB[iSelectedLvEffect] = ucColorB_RainDrop;
                    }
                    break;
                default:
                    break;

            }
        }

    }

}
