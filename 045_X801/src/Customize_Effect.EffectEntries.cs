/*
 * Removes an effect slot from the control's per-effect state and registers the colour controls for
 * the effect chosen in the add-effect list. EmptyEffectArray first clears the key checkboxes owned
 * by the removed slot. It then shifts the per-slot arrays m_iEffectId and m_bCheckedKey down by
 * one, so later slots move up and the last slot becomes empty. AddColorPicker matches the selected
 * list text against localized effect names to pick one of the fixed control sets. It then appends
 * that set to four parallel collections, or overwrites one existing position in them, depending on
 * m_bDotSetEffect.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace X801
{
    /// <summary>
    /// Customize_Effect.xaml 的交互逻辑
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        private void EmptyEffectArray(int iSelectedIndex)   //清空发光效果 iSelectedIndex:表示选中项目的下标 Del_effect_Click是调用此函数
        {
            //清除后左边默认发光效果listView的preview是可以被设置为set
            ListViewItem lvi = (ListViewItem)lvAddEffect.Items[0];
            // Item 0 is re-enabled on every call, whichever slot is removed, and lvAddEffect must
            // hold at least one item or the cast line throws.
            lvi.IsEnabled = true;

            // 给每个该effect下被设置过的key清除设置
            for (int i = 0; i < Customize_Effect.COL; i++)                                              //16列
            {
                // Rows are fixed at 8 while columns come from COL, so ckKey,
                // m_byteSelectEffectArray and the last two dimensions of m_bCheckedKey must all be
                // at least COL by 8.
                for (int j = 0; j < 8; j++)                                                             //8行
                {
                    // Only keys flagged for the removed slot are touched; keys owned by other
                    // slots keep their checked and disabled state. An iSelectedIndex outside the
                    // first dimension of m_bCheckedKey throws IndexOutOfRangeException here.
                    if (m_bCheckedKey[iSelectedIndex, i, j] == true)
                    {
                        // The value written is 254, not the never-set value, so cleared keys stay
                        // distinguishable from untouched ones in m_byteSelectEffectArray.
                        m_byteSelectEffectArray[i, j] = 254;                                            //没有设置过的为255
                        m_bCheckedKey[iSelectedIndex, i, j] = false;
                        ckKey[i, j].IsChecked = false;
                        ckKey[i, j].IsEnabled = true;
                    }
                }
            }

            //移除参数 将该effect参数的下标下m_iEffectId中往后挪
            int[] tempIEffectId = new int[EFFECT_SIZE];
            // Slots before the removed one are kept and each later slot takes its successor's id.
            // The last slot gets -1. For example, with EFFECT_SIZE 4 and iSelectedIndex 1, ids
            // [a,b,c,d] become [a,c,d,-1].
            for (int i = 0; i < EFFECT_SIZE; i++)
            {
                if (i < iSelectedIndex)
                    tempIEffectId[i] = m_iEffectId[i];
                else
                    if (i + 1 < EFFECT_SIZE)
                        tempIEffectId[i] = m_iEffectId[i + 1];
                    else
                        tempIEffectId[i] = -1;
                // Writing back inside the loop is harmless for the shift because the loop ascends:
                // slot i+1 is read for slot i before slot i+1 is itself overwritten.
                m_iEffectId[i] = tempIEffectId[i];
            }

            //移除参数 将该effect参数的下标下m_bCheckedKey中往后挪
            bool[, ,] tempbCheckedKey = new bool[EFFECT_SIZE, COL, 8];
            // Same shift as the id array, applied to every key flag of each slot, so a slot's id
            // and its key flags stay at the same index after removal; the freed last slot has no
            // keys checked.
            for (int i = 0; i < EFFECT_SIZE; i++)
            {
                for (int j = 0; j < COL; j++)
                {
                    for (int k = 0; k < 8; k++)
                    {
                        if (i < iSelectedIndex)
                            tempbCheckedKey[i, j, k] = m_bCheckedKey[i, j, k];
                        else
                            if (i + 1 < EFFECT_SIZE)
                                tempbCheckedKey[i, j, k] = m_bCheckedKey[i + 1, j, k];
                            else
                                tempbCheckedKey[i, j, k] = false;
                        m_bCheckedKey[i, j, k] = tempbCheckedKey[i, j, k];
                    }
                }
            }
        }

        /// <summary>
        /// iSelectedLvEffect is only used when m_bDotSetEffect is false, as the position to
        /// overwrite; otherwise the new controls go on the end of the collections.
        /// </summary>
        private void AddColorPicker(ListView listView, int iSelectedLvEffect)       //为每个effect增加colorpicker等控件
        {
            // Stays -1 if no localized name matches the selected text, and the switch has no case
            // for -1, so the four collections are then left unchanged. lvAddEffect.SelectedValue
            // must not be null or ToString throws.
            int iIndex = -1;
            //为静态增加一个colorpicker控件 Color change 点击set功能时添加 并记住增加的colorpicker的id在lveffect中的id为iSelectedLvEffect
            if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Static")))
                iIndex = 0;
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Breathing")))
                iIndex = 1;
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Color Cycle")))
                iIndex = 2;
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Wave")))
                iIndex = 4;
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Ripple")))
                iIndex = 5;
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Reactive")))
                iIndex = 3;
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Starry Night")))
                iIndex = 6;
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Quicksand")))
                iIndex = 7;
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Current")))
                iIndex = 8;
            else if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Rain Drop")))
                iIndex = 9;

            // Tests run in the order above and the first Contains match wins, so a localized name
            // that contains another's text is resolved by test order. The numbers are not in test
            // order (Reactive is 3, Wave 4), but each case uses the controls named for its effect.
            switch (iIndex)
            {
                case 0:
                    // All four collections are appended together so an effect's picker and its R,
                    // G and B controls share one index. Each case stores the same fields every
                    // time, so two entries of one effect type hold the same values.
                    if (m_bDotSetEffect)
                    {
                        m_colorPicker.Add(ucColorPicker_Static);               //面板控件 一旦使用就不能再使用 ；：：如果能实例化 可以用变量赋值的方式
                        m_colorR.Add(ucColorR_Static);
                        m_colorG.Add(ucColorG_Static);
                        m_colorB.Add(ucColorB_Static);
                    }
                    else
                    {
                        // The overwrite path needs iSelectedLvEffect to already exist in all four
                        // collections; it replaces that entry without changing the count.
                        m_colorPicker[iSelectedLvEffect] = ucColorPicker_Static;
                        m_colorR[iSelectedLvEffect] = ucColorR_Static;
                        m_colorG[iSelectedLvEffect] = ucColorG_Static;
                        m_colorB[iSelectedLvEffect] = ucColorB_Static;
                    }
                    
                    break;
                // Breathing follows the same append-or-overwrite pattern as Static, using its own
                // picker and channel controls.
                case 1:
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
                // Color Cycle, matched third in the text tests, maps to case 2 and its own control
                // set.
                case 2:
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
                // Wave is case 4 although it is tested before Reactive, which is case 3.
                case 4:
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
                // Ripple, the fifth name tested, is case 5.
                case 5:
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
                // Reactive is tested sixth but numbered 3; the case label, not the test order,
                // decides which controls are stored.
                case 3:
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
                // Starry Night, Quicksand, Current and Rain Drop take cases 6 to 9, in the order
                // they are tested.
                case 6:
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
                case 7:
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
                case 8:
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
                // Rain Drop is the last name tested; selected text matching none of the ten names
                // leaves iIndex at -1 and skips every case.
                case 9:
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
                    // Each case ends with break as C# requires, so exactly one control set is
                    // stored per call.
                    break;
            }
        }
    }
}
