/*
 * Removes one effect from a stack of per-key lighting effects and binds the color controls of a
 * chosen effect kind into shared lists. EmptyEffectArray first releases the keys owned by the
 * removed effect back to the key grid. It then shifts every later effect's id and key flags down
 * one slot, so the stack has no gap. AddColorPicker reads the effect name shown in lvAddEffect and
 * either appends that effect's color picker and R, G and B controls or puts them in place at a
 * given slot. Which of the two it does is decided by m_bDotSetEffect. Both methods work on the
 * same per-effect indexing: slot n of m_iEffectId, m_bCheckedKey and the four color lists all
 * describe the same effect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.IO.Ports;
using System.Net.Sockets;
using Microsoft.Win32;

namespace IxdaDex
{
    /// <summary>
    /// Customize_Effect.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        /////////// function ///////////
        private void EmptyEffectArray(int iSelectedIndex)
        {
            // The first entry of the add-effect list is re-enabled on every removal. This happens
            // before any other state changes, and it runs even when the removed effect owned no
            // keys.
            ListViewItem item = (ListViewItem)(lvAddEffect.Items[0]);
            item.IsEnabled = true;
            int i;
            // The grid is COL columns by 8 rows. Only keys flagged for the effect being removed
            // are reset, so keys that belong to other effects keep their checkbox state and their
            // entry in m_byteSelectEffectArray.
            for (i = 0; i < COL; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    // Delete currently grayed out keys.
                    if (m_bCheckedKey[iSelectedIndex,i,j])
                    {
                        // A released key gets 0xfe in the shared selection array. Its checkbox is
                        // cleared and enabled again so another effect can claim it. Its flag for
                        // this effect is dropped here, and the slot is overwritten again by the
                        // shift below.
                        m_byteSelectEffectArray[i, j] = 0xfe;
                        m_bCheckedKey[iSelectedIndex,i, j] = false;
                        ckKey[i, j].IsChecked = false;
                        ckKey[i, j].IsEnabled = true;
                    }
                }
            }

            // Select all except the selected effects.
            int[] iNewFef = new int[EFFECT_SIZE];
            // This is a left shift that closes the gap at iSelectedIndex. For example, with four
            // slots holding ids {3, 5, 7, -1}, removing index 1 gives {3, 7, -1, -1}. The last
            // slot always becomes -1 because it has no successor.
            for (i = 0; i < EFFECT_SIZE; i++)
            {
                // The in-place write is correct only because i rises. Entry i+1 is read before the
                // loop reaches and overwrites it, so the temporary array holds each value only for
                // one step.
                if (i < iSelectedIndex)
                    iNewFef[i] = m_iEffectId[i];
                else
                    iNewFef[i] = (i + 1 < EFFECT_SIZE) ? m_iEffectId[i + 1] : -1;

                // Each shifted value is stored back at once. Slots below iSelectedIndex are
                // rewritten with their own value and so stay unchanged.
                m_iEffectId[i] = iNewFef[i];
            }

            // Select all except the selected effects.
            bool[,,] bNewKeys = new bool[EFFECT_SIZE, COL, 8];
            // The same left shift is applied to the per-effect key flags, so each effect keeps its
            // own keys after moving down a slot. The removed slot, already cleared above, receives
            // the next effect's flags, and the last slot ends up all false.
            for (i = 0; i < EFFECT_SIZE; i++)
            {
                for (int j = 0; j < COL; j++)
                {
                    for (int k = 0; k < 8; k++)
                    {
                        // Effects below the removed index keep their flags. Every later effect
                        // takes the flags of the slot above it, the same rule used for the ids.
                        if (i < iSelectedIndex)
                            bNewKeys[i, j, k] = m_bCheckedKey[i, j, k];
                        else
                            bNewKeys[i, j, k] = (i + 1 < EFFECT_SIZE) ? m_bCheckedKey[i + 1, j, k] : false;

                        // The value is written back in the same pass, like the id shift. This is
                        // safe because slot i+1 of m_bCheckedKey has not been written yet when
                        // slot i reads it.
                        m_bCheckedKey[i,j, k] = bNewKeys[i, j, k];
                    }
                }
            }
        }

        // Add the selectedIndex-th lvEffect ColorPicker and matching NumericUpDown to each List as a new value at the end.
        private void AddColorPicker(ListView listView, int iSelectedLvEffect)
        {
            // The effect kind is found by a substring match of the selected item's text against
            // each localized effect name, in the order checked. The first match wins, so a name
            // that contains an earlier name would be taken as the earlier one. A selection is
            // required, because ToString is called on lvAddEffect.SelectedValue. If no name
            // matches, iCase stays -1, and since the switch has no default, no list is changed.
            int iCase = -1;
            // effect kind
            if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Static"))) iCase = 0;
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Breathing"))) iCase = 1;
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Color Cycle"))) iCase = 2;
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Wave"))) iCase = 4;
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Ripple"))) iCase = 5;
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Reactive"))) iCase = 3;
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Starry Night"))) iCase = 6;
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Quicksand"))) iCase = 7;
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Current"))) iCase = 8;
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Rain Drop"))) iCase = 9;

            // Case numbers do not follow the order of the checks. Reactive is tested after Ripple
            // yet maps to 3, while Wave and Ripple map to 4 and 5. Each case binds that effect's
            // own picker and R, G and B controls.
            switch (iCase)
            {
                case 0: // static
                    // When m_bDotSetEffect is true, all four lists grow by one, so the new effect
                    // takes the next slot. Otherwise slot iSelectedLvEffect is replaced in place,
                    // and that index must already exist in each list.
                    if (m_bDotSetEffect)
                    {
                        // The four lists are always appended together, which keeps them the same
                        // length and aligned by effect slot.
                        m_colorPicker.Add(ucColorPicker_Static);
                        m_colorR.Add(ucColorR_Static);
                        m_colorG.Add(ucColorG_Static);
                        m_colorB.Add(ucColorB_Static);
                    }
                    else
                    {
                        // Replacing in place keeps the list counts the same. It rebinds an
                        // existing effect slot to the controls of the newly chosen kind.
                        m_colorPicker[iSelectedLvEffect] = ucColorPicker_Static;
                        m_colorR[iSelectedLvEffect] = ucColorR_Static;
                        m_colorG[iSelectedLvEffect] = ucColorG_Static;
                        m_colorB[iSelectedLvEffect] = ucColorB_Static;
                    }
                    break;

                case 1: // breathing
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

                case 2: // color cycle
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

                // Case 4 is Wave, even though it is tested fourth among the names and only after
                // Color Cycle.
                case 4: // wave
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

                case 5: // ripple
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

                // Reactive comes after Ripple in the switch, but it uses number 3, the same number
                // as its position in the effect order below Wave.
                case 3: // reactive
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

                case 6: // starry night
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

                case 7: // quicksand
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

                case 8: // current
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

                // The last effect kind: the Rain Drop controls are bound the same way as all other
                // kinds, by appending or by replacing at the slot.
                case 9: // raindrop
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
                    // After this break the method returns. The lists now hold the chosen kind's
                    // controls at the new last slot or at iSelectedLvEffect.
                    break;   
            }
        }

    }
}
