/*
 * Lays out a keyboard picture by placing key toggle controls, held in the ckKey grid indexed
 * [column, row], on a Canvas, and stores which keys take the effect chosen in lvEffect. The
 * bottom-row layout and the two Show/Hide keypad pairs only set positions, sizes and visibility;
 * they read no state. The keypad keys occupy columns 12–15. ShowEffect hides every effect canvas,
 * then shows the one that matches an effect id. SetEffectArray and GetMultiStaticParameters scan
 * the same COL×8 key grid. They use lvEffect.SelectedIndex as the slot index into m_iEffectId,
 * m_bCheckedKey and m_settings, so a valid list selection must exist before either is called.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace X801
{
    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Places the bottom-row keys at top 242, mostly at a 31-pixel step (489, 520, 551 and 723
        /// to 847). It also widens three keys: [0,5] to 56, [3,5] to 157 and [10,5] to 25. It
        /// touches only the keys named here and hides none, so keys from a previous layout keep
        /// their state unless other code resets them.
        /// </summary>
        private void SetKeyCoordinates_Row6_JP()
        {
            //ROW 6 KEYS
            int top = 242;
            ckKey[0, 5].Width = 56;
            // 419 + (0 * 31) evaluates to 419.
            Canvas.SetLeft(ckKey[0, 5], 419 + (0 * 31));
            Canvas.SetTop(ckKey[0, 5], top);
            ckKey[0, 5].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[4, 6], 489);
            Canvas.SetTop(ckKey[4, 6], top);
            ckKey[4, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[4, 7], 520);
            Canvas.SetTop(ckKey[4, 7], top);
            ckKey[4, 7].Visibility = Visibility.Visible;
            // At 157 wide from 551, this key ends at 708, and the next key starts at 723.
            ckKey[3, 5].Width = 157;
            Canvas.SetLeft(ckKey[3, 5], 551);
            Canvas.SetTop(ckKey[3, 5], top);
            ckKey[3, 5].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[4, 5], 723);
            Canvas.SetTop(ckKey[4, 5], top);
            ckKey[4, 5].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[7, 5], 754);
            Canvas.SetTop(ckKey[7, 5], top);
            ckKey[7, 5].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[8, 5], 785);
            Canvas.SetTop(ckKey[8, 5], top);
            ckKey[8, 5].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[9, 5], 816);
            Canvas.SetTop(ckKey[9, 5], top);
            ckKey[9, 5].Visibility = Visibility.Visible;
            // Narrowed to 25, this key ends at 872, while the next key is placed at 898.
            ckKey[10, 5].Width = 25;
            Canvas.SetLeft(ckKey[10, 5], 847);
            Canvas.SetTop(ckKey[10, 5], top);
            ckKey[10, 5].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[10, 6], 898);
            Canvas.SetTop(ckKey[10, 6], top);
            ckKey[10, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[11, 5], 929);
            Canvas.SetTop(ckKey[11, 5], top);
            ckKey[11, 5].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[11, 4], 960);
            Canvas.SetTop(ckKey[11, 4], top);
            ckKey[11, 4].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Makes the keypad block visible at left 863, 888, 913 and 938, a 25-pixel column step.
        /// Rows go down from top 139 in the grid row order 4, 0, 1, 2, 3, with tops 139, 164, 189,
        /// 214 and 238. Height and width are set again on every call. That way the tall and wide
        /// keys look the same whether HideKeyPad or this method ran last.
        /// </summary>
        private void ShowKeyPad()
        {
            //ROW 4 Keys
            int top = 139;
            Canvas.SetLeft(ckKey[12, 4], 863);
            Canvas.SetTop(ckKey[12, 4], top);
            ckKey[12, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[13, 4], 888);
            Canvas.SetTop(ckKey[13, 4], top);
            ckKey[13, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[14, 4], 913);
            Canvas.SetTop(ckKey[14, 4], top);
            ckKey[14, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[15, 4], 938);
            Canvas.SetTop(ckKey[15, 4], top);
            ckKey[15, 4].Visibility = Visibility.Visible;
            //ROW 3 Keys
            top = 164;
            Canvas.SetLeft(ckKey[12, 0], 863);
            Canvas.SetTop(ckKey[12, 0], top);
            ckKey[12, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[13, 0], 888);
            Canvas.SetTop(ckKey[13, 0], top);
            ckKey[13, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[14, 0], 913);
            Canvas.SetTop(ckKey[14, 0], top);
            ckKey[14, 0].Visibility = Visibility.Visible;
            // At height 43 from top 164, this key reaches 207, covering the 189 row, where column
            // 15 gets no key of its own.
            ckKey[15, 0].Height = 43;
            Canvas.SetLeft(ckKey[15, 0], 938);
            Canvas.SetTop(ckKey[15, 0], top);
            ckKey[15, 0].Visibility = Visibility.Visible;
            //ROW 2 Keys
            top = 189;
            Canvas.SetLeft(ckKey[12, 1], 863);
            Canvas.SetTop(ckKey[12, 1], top);
            ckKey[12, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[13, 1], 888);
            Canvas.SetTop(ckKey[13, 1], top);
            ckKey[13, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[14, 1], 913);
            Canvas.SetTop(ckKey[14, 1], top);
            ckKey[14, 1].Visibility = Visibility.Visible;
            //ROW 1 Keys
            top = 214;
            Canvas.SetLeft(ckKey[12, 2], 863);
            Canvas.SetTop(ckKey[12, 2], top);
            ckKey[12, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[13, 2], 888);
            Canvas.SetTop(ckKey[13, 2], top);
            ckKey[13, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[14, 2], 913);
            Canvas.SetTop(ckKey[14, 2], top);
            ckKey[14, 2].Visibility = Visibility.Visible;
            // At height 45 from top 214, this key reaches 259, covering the 238 row, where column
            // 15 is not placed.
            ckKey[15, 2].Height = 45;
            Canvas.SetLeft(ckKey[15, 2], 939);
            Canvas.SetTop(ckKey[15, 2], top);
            ckKey[15, 2].Visibility = Visibility.Visible;

            // ROW 0 Keys
            top = 238;
            // At width 42 from 863, this key covers both the column-12 and column-13 slots of the
            // last row ([12,3] is not placed here), and the next key sits at 913.
            ckKey[13, 3].Width = 42;
            Canvas.SetLeft(ckKey[13, 3], 863);
            Canvas.SetTop(ckKey[13, 3], top);
            ckKey[13, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[14, 3], 913);
            Canvas.SetTop(ckKey[14, 3], top);
            ckKey[14, 3].Visibility = Visibility.Visible;

        }

        /// <summary>
        /// Sets the same keypad keys to Hidden and parks them further left (814, 840, 865, 890) and
        /// higher, each top being a reference value minus 11 (for example 139 - 11 = 128). Hidden
        /// keys are not drawn and take no clicks. Because they sit on a Canvas, moving them does
        /// not shift other keys. Sizes are reapplied so a later Show call finds the same
        /// dimensions.
        /// </summary>
        private void HideKeyPad()
        {
            //ROW 4 Keys
            int top = 139 - 11;
            Canvas.SetLeft(ckKey[12, 4], 814);
            Canvas.SetTop(ckKey[12, 4], top);
            ckKey[12, 4].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[13, 4], 840);
            Canvas.SetTop(ckKey[13, 4], top);
            ckKey[13, 4].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[14, 4], 865);
            Canvas.SetTop(ckKey[14, 4], top);
            ckKey[14, 4].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[15, 4], 890);
            Canvas.SetTop(ckKey[15, 4], top);
            ckKey[15, 4].Visibility = Visibility.Hidden;
            //ROW 3 Keys
            top = 165 - 11;
            Canvas.SetLeft(ckKey[12, 0], 814);
            Canvas.SetTop(ckKey[12, 0], top);
            ckKey[12, 0].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[13, 0], 840);
            Canvas.SetTop(ckKey[13, 0], top);
            ckKey[13, 0].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[14, 0], 865);
            Canvas.SetTop(ckKey[14, 0], top);
            ckKey[14, 0].Visibility = Visibility.Hidden;
            ckKey[15, 0].Height = 43;
            Canvas.SetLeft(ckKey[15, 0], 890);
            Canvas.SetTop(ckKey[15, 0], top);
            ckKey[15, 0].Visibility = Visibility.Hidden;
            //ROW 2 Keys
            top = 191 - 11;
            Canvas.SetLeft(ckKey[12, 1], 814);
            Canvas.SetTop(ckKey[12, 1], top);
            ckKey[12, 1].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[13, 1], 840);
            Canvas.SetTop(ckKey[13, 1], top);
            ckKey[13, 1].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[14, 1], 864);
            Canvas.SetTop(ckKey[14, 1], top);
            ckKey[14, 1].Visibility = Visibility.Hidden;
            //ROW 1 Keys
            top = 216 - 11;
            Canvas.SetLeft(ckKey[12, 2], 814);
            Canvas.SetTop(ckKey[12, 2], top);
            ckKey[12, 2].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[13, 2], 839);
            Canvas.SetTop(ckKey[13, 2], top);
            ckKey[13, 2].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[14, 2], 865);
            Canvas.SetTop(ckKey[14, 2], top);
            ckKey[14, 2].Visibility = Visibility.Hidden;
            ckKey[15, 2].Height = 45;
            Canvas.SetLeft(ckKey[15, 2], 890);
            Canvas.SetTop(ckKey[15, 2], top);
            ckKey[15, 2].Visibility = Visibility.Hidden;

            // ROW 0 Keys
            top = 242 - 11;
            ckKey[13, 3].Width = 42;
            Canvas.SetLeft(ckKey[13, 3], 814);
            Canvas.SetTop(ckKey[13, 3], top);
            ckKey[13, 3].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[14, 3], 865);
            Canvas.SetTop(ckKey[14, 3], top);
            ckKey[14, 3].Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Has the same structure as ShowKeyPad but with slightly different coordinates: columns at
        /// 862, 887, 913, 938 and rows at tops 140, 166, 192, 217, 243. It sets the same tall keys
        /// in column 15 and the same wide key [13,3].
        /// </summary>
        private void ShowKeyPad_105()
        {
            //ROW 4 Keys
            int top = 140;
            Canvas.SetLeft(ckKey[12, 4], 862);
            Canvas.SetTop(ckKey[12, 4], top);
            ckKey[12, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[13, 4], 887);
            Canvas.SetTop(ckKey[13, 4], top);
            ckKey[13, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[14, 4], 913);
            Canvas.SetTop(ckKey[14, 4], top);
            ckKey[14, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[15, 4], 938);
            Canvas.SetTop(ckKey[15, 4], top);
            ckKey[15, 4].Visibility = Visibility.Visible;
            //ROW 3 Keys
            top = 166;
            Canvas.SetLeft(ckKey[12, 0], 862);
            Canvas.SetTop(ckKey[12, 0], top);
            ckKey[12, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[13, 0], 887);
            Canvas.SetTop(ckKey[13, 0], top);
            ckKey[13, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[14, 0], 913);
            Canvas.SetTop(ckKey[14, 0], top);
            ckKey[14, 0].Visibility = Visibility.Visible;
            // Height 43 from top 166 ends at 209, covering the 192 row, where column 15 has no
            // key.
            ckKey[15, 0].Height = 43;
            Canvas.SetLeft(ckKey[15, 0], 938);
            Canvas.SetTop(ckKey[15, 0], top);
            ckKey[15, 0].Visibility = Visibility.Visible;
            //ROW 2 Keys
            top = 192;
            Canvas.SetLeft(ckKey[12, 1], 862);
            Canvas.SetTop(ckKey[12, 1], top);
            ckKey[12, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[13, 1], 887);
            Canvas.SetTop(ckKey[13, 1], top);
            ckKey[13, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[14, 1], 913);
            Canvas.SetTop(ckKey[14, 1], top);
            ckKey[14, 1].Visibility = Visibility.Visible;
            //ROW 1 Keys
            top = 217;
            Canvas.SetLeft(ckKey[12, 2], 862);
            Canvas.SetTop(ckKey[12, 2], top);
            ckKey[12, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[13, 2], 887);
            Canvas.SetTop(ckKey[13, 2], top);
            ckKey[13, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[14, 2], 913);
            Canvas.SetTop(ckKey[14, 2], top);
            ckKey[14, 2].Visibility = Visibility.Visible;
            // Height 45 from top 217 ends at 262, covering the 243 row; unlike ShowKeyPad, [15,2]
            // here shares left 938 with the rest of its column.
            ckKey[15, 2].Height = 45;
            Canvas.SetLeft(ckKey[15, 2], 938);
            Canvas.SetTop(ckKey[15, 2], top);
            ckKey[15, 2].Visibility = Visibility.Visible;

            // ROW 0 Keys
            top = 243;
            ckKey[13, 3].Width = 42;
            Canvas.SetLeft(ckKey[13, 3], 862);
            Canvas.SetTop(ckKey[13, 3], top);
            ckKey[13, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[14, 3], 913);
            Canvas.SetTop(ckKey[14, 3], top);
            ckKey[14, 3].Visibility = Visibility.Visible;

        }

        /// <summary>
        /// Uses the same coordinates, sizes and Hidden state as HideKeyPad, so hiding either keypad
        /// layout leaves the keys in the same parked spot.
        /// </summary>
        private void HideKeyPad_105()
        {
            //ROW 4 Keys
            int top = 139 - 11;
            Canvas.SetLeft(ckKey[12, 4], 814);
            Canvas.SetTop(ckKey[12, 4], top);
            ckKey[12, 4].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[13, 4], 840);
            Canvas.SetTop(ckKey[13, 4], top);
            ckKey[13, 4].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[14, 4], 865);
            Canvas.SetTop(ckKey[14, 4], top);
            ckKey[14, 4].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[15, 4], 890);
            Canvas.SetTop(ckKey[15, 4], top);
            ckKey[15, 4].Visibility = Visibility.Hidden;
            //ROW 3 Keys
            top = 165 - 11;
            Canvas.SetLeft(ckKey[12, 0], 814);
            Canvas.SetTop(ckKey[12, 0], top);
            ckKey[12, 0].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[13, 0], 840);
            Canvas.SetTop(ckKey[13, 0], top);
            ckKey[13, 0].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[14, 0], 865);
            Canvas.SetTop(ckKey[14, 0], top);
            ckKey[14, 0].Visibility = Visibility.Hidden;
            ckKey[15, 0].Height = 43;
            Canvas.SetLeft(ckKey[15, 0], 890);
            Canvas.SetTop(ckKey[15, 0], top);
            ckKey[15, 0].Visibility = Visibility.Hidden;
            //ROW 2 Keys
            top = 191 - 11;
            Canvas.SetLeft(ckKey[12, 1], 814);
            Canvas.SetTop(ckKey[12, 1], top);
            ckKey[12, 1].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[13, 1], 840);
            Canvas.SetTop(ckKey[13, 1], top);
            ckKey[13, 1].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[14, 1], 864);
            Canvas.SetTop(ckKey[14, 1], top);
            ckKey[14, 1].Visibility = Visibility.Hidden;
            //ROW 1 Keys
            top = 216 - 11;
            Canvas.SetLeft(ckKey[12, 2], 814);
            Canvas.SetTop(ckKey[12, 2], top);
            ckKey[12, 2].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[13, 2], 839);
            Canvas.SetTop(ckKey[13, 2], top);
            ckKey[13, 2].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[14, 2], 865);
            Canvas.SetTop(ckKey[14, 2], top);
            ckKey[14, 2].Visibility = Visibility.Hidden;
            ckKey[15, 2].Height = 45;
            Canvas.SetLeft(ckKey[15, 2], 890);
            Canvas.SetTop(ckKey[15, 2], top);
            ckKey[15, 2].Visibility = Visibility.Hidden;

            // ROW 0 Keys
            top = 242 - 11;
            ckKey[13, 3].Width = 42;
            Canvas.SetLeft(ckKey[13, 3], 814);
            Canvas.SetTop(ckKey[13, 3], top);
            ckKey[13, 3].Visibility = Visibility.Hidden;
            Canvas.SetLeft(ckKey[14, 3], 865);
            Canvas.SetTop(ckKey[14, 3], top);
            ckKey[14, 3].Visibility = Visibility.Hidden;

        }

        /// <summary>
        /// Sets every effect canvas to Hidden first, so that at most one stays visible no matter
        /// which canvas was shown before.
        /// </summary>
        private void ShowEffect(int iEffectId)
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

            // The id mapping is not in canvas order: 3 shows Reactive, 4 Wave and 5 Ripple. Any id
            // outside 0–9 matches no case, so all canvases stay hidden.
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
        /// Copies the key grid's checked state into the slot chosen by lvEffect.SelectedIndex. It
        /// walks x from 0 to COL-1 and j from 0 to 7, so ckKey must hold a non-null control at
        /// every one of those COL×8 cells.
        /// </summary>
        private void SetEffectArray() 
        {
            for (int x = 0; x < COL; x++) {
                for (int j = 0; j < 8; j++) {
                    // IsChecked is nullable, so comparing with true excludes both false and null.
                    // A checked but disabled key matches neither branch and keeps its earlier
                    // entries in both arrays.
                    if (ckKey[x, j].IsChecked == true && ckKey[x, j].IsEnabled == true) {
                        m_bCheckedKey[lvEffect.SelectedIndex, x, j] = true;
                        // The key gets the effect id as a byte; for id 0 both branches store 0.
                        // Convert.ToByte throws OverflowException if the id is outside 0–255.
                        if (m_iEffectId[lvEffect.SelectedIndex] == 0) m_byteSelectEffectArray[x, j] = 0;
                        else m_byteSelectEffectArray[x, j] = Convert.ToByte(m_iEffectId[lvEffect.SelectedIndex]);
                        // Only ids 1, 4, 5 and 7 (Breathing, Wave, Ripple and Quicksand under
                        // ShowEffect's mapping) also record the id in CheckArrary. The value goes
                        // at position iKeyCheckCount, which this method reads but never changes.
                        if (m_iEffectId[lvEffect.SelectedIndex] == 1 || m_iEffectId[lvEffect.SelectedIndex] == 4 || m_iEffectId[lvEffect.SelectedIndex] == 5 || m_iEffectId[lvEffect.SelectedIndex] == 7) {
                            CheckArrary[x, j].iEffect[iKeyCheckCount] = Convert.ToByte(m_iEffectId[lvEffect.SelectedIndex]);
                        }
                    }
                    else if (ckKey[x, j].IsChecked == false) {
                        m_bCheckedKey[lvEffect.SelectedIndex, x, j] = false;
                        // 0xFE is the value written into m_byteSelectEffectArray for every
                        // unchecked key, so it stays apart from the effect ids stored for checked
                        // keys.
                        m_byteSelectEffectArray[x, j] = 0xFE;
                        
                    }
                }
            }
        }

        /// <summary>
        /// Works only when the selected slot's effect id is 0, which ShowEffect maps to Static. It
        /// copies the slot's three iColor components into m_multiColor.byteColor for each checked
        /// and enabled key. With iColor {255, 128, 0}, every such key gets bytes 255, 128, 0 at
        /// indexes 0, 1 and 2.
        /// </summary>
        private void GetMultiStaticParameters()
        {
            if (m_iEffectId[lvEffect.SelectedIndex] == 0) {
                for (int x = 0; x < COL; x++) {
                    for (int j = 0; j < 8; j++) {
                        // Each component goes through Convert.ToByte, so an iColor value outside
                        // 0–255 throws OverflowException partway through the scan. Keys already
                        // written keep their new color.
                        if (ckKey[x, j].IsChecked == true && ckKey[x, j].IsEnabled == true) {
                            m_multiColor.byteColor[x, j, 0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[0]);
                            m_multiColor.byteColor[x, j, 1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[1]);
                            m_multiColor.byteColor[x, j, 2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[2]);
                        }
                        else if (ckKey[x, j].IsChecked == false && ckKey[x,j].IsEnabled == true) {
                            m_multiColor.byteColor[x, j, 0] = 0;
                            m_multiColor.byteColor[x, j, 1] = 0;
                            m_multiColor.byteColor[x, j, 2] = 0;
                        }
                    }
                }
            }
        }
    }
}
