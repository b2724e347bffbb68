/*
 * Keeps five zone checkboxes (ckZone1 to ckZone5) in step with the per-key checkboxes held in the
 * two-dimensional ckKey array: every key checkbox listed here belongs to exactly one zone. When a
 * key is checked or unchecked, OnCheck_CheckBox finds which zone group the sending checkbox is
 * listed under and sets that zone checkbox to the same state. The zone therefore reflects the key
 * toggled most recently in its group, not the combined state of all its keys. No key position
 * appears under two zones, so one click can change at most one zone checkbox.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.IO.Ports;
using System.Windows.Interop;

namespace PRIVALIO
{
    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        #region Event Handler

        /// <summary>
        /// Shared Checked/Unchecked handler for the key checkboxes. It compares sender by reference
        /// against fixed ckKey positions, group by group, and never returns early, so every
        /// comparison runs on each call even after a match. A sender found in no group, such as a
        /// key position not listed below, leaves all zone checkboxes unchanged. For example,
        /// checking ckKey[3, 2] matches the loop for the third index 2 with i = 3 and sets ckZone2
        /// to true. Unchecking ckKey[4, 3] afterwards sets ckZone2 to false, even though ckKey[3,
        /// 2] is still checked.
        /// </summary>
        private void OnCheck_CheckBox(object sender, RoutedEventArgs e)
        {
            // First zone 1 group: the first index 0 with the second index from 0 through 7, eight
            // keys in all.
            for (int i = 0; i <= 7; i++)
            {
                if (sender == ckKey[0, i])
                {
                    // IsChecked is a nullable bool, so comparing with == true and == false skips
                    // an indeterminate key or zone. The zone is only written when its state
                    // differs from the key's, and at most one of the two lines can apply.
                    if (ckKey[0, i].IsChecked == true && ckZone1.IsChecked == false) { ckZone1.IsChecked = true; }
                    if (ckKey[0, i].IsChecked == false && ckZone1.IsChecked == true) { ckZone1.IsChecked = false; }
                }
            }
            // Zone 1 continues with the first index 1 and the second index 0 through 4. Position
            // [1, 5] is not listed here because it belongs to zone 2 further down.
            for (int i = 0; i <= 4; i++)
            {
                if (sender == ckKey[1, i])
                {
                    if (ckKey[1, i].IsChecked == true && ckZone1.IsChecked == false) { ckZone1.IsChecked = true; }
                    if (ckKey[1, i].IsChecked == false && ckZone1.IsChecked == true) { ckZone1.IsChecked = false; }
                }
            }
            // Single positions that complete zone 1 and do not fit a contiguous loop range: [1,6],
            // [1,7], [2,0], [2,1], [2,6], [2,7], [3,0], [3,6], [3,7], [4,0], [4,6] and [4,7]. Each
            // line is the same mirror step in if/else form. The else branch gives the same result
            // as two separate ifs, because the two conditions can never both be true.
            if (sender == ckKey[1, 6]) { if (ckKey[1, 6].IsChecked == true && ckZone1.IsChecked == false) { ckZone1.IsChecked = true; } else { if (ckKey[1, 6].IsChecked == false && ckZone1.IsChecked == true) { ckZone1.IsChecked = false; } } }
            if (sender == ckKey[1, 7]) { if (ckKey[1, 7].IsChecked == true && ckZone1.IsChecked == false) { ckZone1.IsChecked = true; } else { if (ckKey[1, 7].IsChecked == false && ckZone1.IsChecked == true) { ckZone1.IsChecked = false; } } }
            if (sender == ckKey[2, 0]) { if (ckKey[2, 0].IsChecked == true && ckZone1.IsChecked == false) { ckZone1.IsChecked = true; } else { if (ckKey[2, 0].IsChecked == false && ckZone1.IsChecked == true) { ckZone1.IsChecked = false; } } }
            if (sender == ckKey[2, 1]) { if (ckKey[2, 1].IsChecked == true && ckZone1.IsChecked == false) { ckZone1.IsChecked = true; } else { if (ckKey[2, 1].IsChecked == false && ckZone1.IsChecked == true) { ckZone1.IsChecked = false; } } }
            if (sender == ckKey[2, 6]) { if (ckKey[2, 6].IsChecked == true && ckZone1.IsChecked == false) { ckZone1.IsChecked = true; } else { if (ckKey[2, 6].IsChecked == false && ckZone1.IsChecked == true) { ckZone1.IsChecked = false; } } }
            if (sender == ckKey[2, 7]) { if (ckKey[2, 7].IsChecked == true && ckZone1.IsChecked == false) { ckZone1.IsChecked = true; } else { if (ckKey[2, 7].IsChecked == false && ckZone1.IsChecked == true) { ckZone1.IsChecked = false; } } }
            if (sender == ckKey[3, 0]) { if (ckKey[3, 0].IsChecked == true && ckZone1.IsChecked == false) { ckZone1.IsChecked = true; } else { if (ckKey[3, 0].IsChecked == false && ckZone1.IsChecked == true) { ckZone1.IsChecked = false; } } }
            if (sender == ckKey[3, 7]) { if (ckKey[3, 7].IsChecked == true && ckZone1.IsChecked == false) { ckZone1.IsChecked = true; } else { if (ckKey[3, 7].IsChecked == false && ckZone1.IsChecked == true) { ckZone1.IsChecked = false; } } }
            if (sender == ckKey[4, 0]) { if (ckKey[4, 0].IsChecked == true && ckZone1.IsChecked == false) { ckZone1.IsChecked = true; } else { if (ckKey[4, 0].IsChecked == false && ckZone1.IsChecked == true) { ckZone1.IsChecked = false; } } }
            if (sender == ckKey[3, 6]) { if (ckKey[3, 6].IsChecked == true && ckZone1.IsChecked == false) { ckZone1.IsChecked = true; } else { if (ckKey[3, 6].IsChecked == false && ckZone1.IsChecked == true) { ckZone1.IsChecked = false; } } }
            if (sender == ckKey[4, 6]) { if (ckKey[4, 6].IsChecked == true && ckZone1.IsChecked == false) { ckZone1.IsChecked = true; } else { if (ckKey[4, 6].IsChecked == false && ckZone1.IsChecked == true) { ckZone1.IsChecked = false; } } }
            if (sender == ckKey[4, 7]) { if (ckKey[4, 7].IsChecked == true && ckZone1.IsChecked == false) { ckZone1.IsChecked = true; } else { if (ckKey[4, 7].IsChecked == false && ckZone1.IsChecked == true) { ckZone1.IsChecked = false; } } }

            // Zone 2 runs from here through the single positions [1,5] and [3,5]. The loop ranges
            // are: first index 5 to 8 with second index 0, 3 to 7 with 1, 2 to 6 with 2, 2 to 6
            // with 3, and 2 to 5 with 4. That gives 25 keys, none shared with zone 1.
            for (int i = 5; i <= 8; i++)
            {
                if (sender == ckKey[i, 0])
                {
                    if (ckKey[i, 0].IsChecked == true && ckZone2.IsChecked == false) { ckZone2.IsChecked = true; }
                    if (ckKey[i, 0].IsChecked == false && ckZone2.IsChecked == true) { ckZone2.IsChecked = false; }
                }
            }
            // The ranges on the second index 1 end at 7 because first indices 8 to 10 on that same
            // second index are listed under zone 3.
            for (int i = 3; i <= 7; i++)
            {
                if (sender == ckKey[i, 1])
                {
                    if (ckKey[i, 1].IsChecked == true && ckZone2.IsChecked == false) { ckZone2.IsChecked = true; }
                    if (ckKey[i, 1].IsChecked == false && ckZone2.IsChecked == true) { ckZone2.IsChecked = false; }
                }
            }
            for (int i = 2; i <= 6; i++)
            {
                if (sender == ckKey[i, 2])
                {
                    if (ckKey[i, 2].IsChecked == true && ckZone2.IsChecked == false) { ckZone2.IsChecked = true; }
                    if (ckKey[i, 2].IsChecked == false && ckZone2.IsChecked == true) { ckZone2.IsChecked = false; }
                }
            }
            for (int i = 2; i <= 6; i++)
            {
                if (sender == ckKey[i, 3])
                {
                    if (ckKey[i, 3].IsChecked == true && ckZone2.IsChecked == false) { ckZone2.IsChecked = true; }
                    if (ckKey[i, 3].IsChecked == false && ckZone2.IsChecked == true) { ckZone2.IsChecked = false; }
                }
            }
            for (int i = 2; i <= 5; i++)
            {
                if (sender == ckKey[i, 4])
                {
                    if (ckKey[i, 4].IsChecked == true && ckZone2.IsChecked == false) { ckZone2.IsChecked = true; }
                    if (ckKey[i, 4].IsChecked == false && ckZone2.IsChecked == true) { ckZone2.IsChecked = false; }
                }
            }
            // These two single positions share the second index 5 but are not contiguous, so they
            // are listed one by one instead of in a loop.
            if (sender == ckKey[1, 5]) { if (ckKey[1, 5].IsChecked == true && ckZone2.IsChecked == false) { ckZone2.IsChecked = true; } else { if (ckKey[1, 5].IsChecked == false && ckZone2.IsChecked == true) { ckZone2.IsChecked = false; } } }
            if (sender == ckKey[3, 5]) { if (ckKey[3, 5].IsChecked == true && ckZone2.IsChecked == false) { ckZone2.IsChecked = true; } else { if (ckKey[3, 5].IsChecked == false && ckZone2.IsChecked == true) { ckZone2.IsChecked = false; } } }

            // Zone 3 begins: singles [9,0], [10,0], [5,6] and [10,3], then the loops and the
            // further singles [7,6] and [10,4] below. The group covers 26 keys in total.
            if (sender == ckKey[9, 0]) { if (ckKey[9, 0].IsChecked == true && ckZone3.IsChecked == false) { ckZone3.IsChecked = true; } else { if (ckKey[9, 0].IsChecked == false && ckZone3.IsChecked == true) { ckZone3.IsChecked = false; } } }
            if (sender == ckKey[10, 0]) { if (ckKey[10, 0].IsChecked == true && ckZone3.IsChecked == false) { ckZone3.IsChecked = true; } else { if (ckKey[10, 0].IsChecked == false && ckZone3.IsChecked == true) { ckZone3.IsChecked = false; } } }
            if (sender == ckKey[5, 6]) { if (ckKey[5, 6].IsChecked == true && ckZone3.IsChecked == false) { ckZone3.IsChecked = true; } else { if (ckKey[5, 6].IsChecked == false && ckZone3.IsChecked == true) { ckZone3.IsChecked = false; } } }
            if (sender == ckKey[10, 3]) { if (ckKey[10, 3].IsChecked == true && ckZone3.IsChecked == false) { ckZone3.IsChecked = true; } else { if (ckKey[10, 3].IsChecked == false && ckZone3.IsChecked == true) { ckZone3.IsChecked = false; } } }
            // On the second index 7, zone 3 takes first indices 5 to 7; indices 8 to 11 on the
            // same second index go to zone 4.
            for (int i = 5; i <= 7; i++)
            {
                if (sender == ckKey[i, 7])
                {
                    if (ckKey[i, 7].IsChecked == true && ckZone3.IsChecked == false) { ckZone3.IsChecked = true; }
                    if (ckKey[i, 7].IsChecked == false && ckZone3.IsChecked == true) { ckZone3.IsChecked = false; }
                }
            }
            // The zone 3 ranges on second indices 1 to 5 start just above where the matching zone
            // 2 ranges stop. For example, zone 2 takes 2 to 6 on second index 3 and zone 3 takes 7
            // to 9, so the two zones never claim the same key.
            for (int i = 8; i <= 10; i++)
            {
                if (sender == ckKey[i, 1])
                {
                    if (ckKey[i, 1].IsChecked == true && ckZone3.IsChecked == false) { ckZone3.IsChecked = true; }
                    if (ckKey[i, 1].IsChecked == false && ckZone3.IsChecked == true) { ckZone3.IsChecked = false; }
                }
            }
            for (int i = 7; i <= 10; i++)
            {
                if (sender == ckKey[i, 2])
                {
                    if (ckKey[i, 2].IsChecked == true && ckZone3.IsChecked == false) { ckZone3.IsChecked = true; }
                    if (ckKey[i, 2].IsChecked == false && ckZone3.IsChecked == true) { ckZone3.IsChecked = false; }
                }
            }
            for (int i = 7; i <= 9; i++)
            {
                if (sender == ckKey[i, 3])
                {
                    if (ckKey[i, 3].IsChecked == true && ckZone3.IsChecked == false) { ckZone3.IsChecked = true; }
                    if (ckKey[i, 3].IsChecked == false && ckZone3.IsChecked == true) { ckZone3.IsChecked = false; }
                }
            }
            // On second index 4, zone 3 takes first indices 6 to 8, which follows zone 2's 2 to 5.
            // The position [10, 4] is added separately further down.
            for (int i = 6; i <= 8; i++)
            {
                if (sender == ckKey[i, 4])
                {
                    if (ckKey[i, 4].IsChecked == true && ckZone3.IsChecked == false) { ckZone3.IsChecked = true; }
                    if (ckKey[i, 4].IsChecked == false && ckZone3.IsChecked == true) { ckZone3.IsChecked = false; }
                }
            }
            for (int i = 7; i <= 10; i++)
            {
                if (sender == ckKey[i, 5])
                {
                    if (ckKey[i, 5].IsChecked == true && ckZone3.IsChecked == false) { ckZone3.IsChecked = true; }
                    if (ckKey[i, 5].IsChecked == false && ckZone3.IsChecked == true) { ckZone3.IsChecked = false; }
                }
            }
            if (sender == ckKey[7, 6]) { if (ckKey[7, 6].IsChecked == true && ckZone3.IsChecked == false) { ckZone3.IsChecked = true; } else { if (ckKey[7, 6].IsChecked == false && ckZone3.IsChecked == true) { ckZone3.IsChecked = false; } } }
            if (sender == ckKey[10, 4]) { if (ckKey[10, 4].IsChecked == true && ckZone3.IsChecked == false) { ckZone3.IsChecked = true; } else { if (ckKey[10, 4].IsChecked == false && ckZone3.IsChecked == true) { ckZone3.IsChecked = false; } } }


            // Zone 4 covers first index 11 with second indices 0 to 2, 4 and 5. It also covers
            // first indices 8 to 11 on second indices 6 and 7, 13 keys in all.
            for (int i = 0; i <= 2; i++)
            {
                if (sender == ckKey[11, i])
                {
                    if (ckKey[11, i].IsChecked == true && ckZone4.IsChecked == false) { ckZone4.IsChecked = true; }
                    if (ckKey[11, i].IsChecked == false && ckZone4.IsChecked == true) { ckZone4.IsChecked = false; }
                }
            }
            // Positions [5,6] and [7,6] are zone 3 and [0..4,6] are zone 1, so this range starts
            // at 8 to avoid overlapping them.
            for (int i = 8; i <= 11; i++)
            {
                if (sender == ckKey[i, 6])
                {
                    if (ckKey[i, 6].IsChecked == true && ckZone4.IsChecked == false) { ckZone4.IsChecked = true; }
                    if (ckKey[i, 6].IsChecked == false && ckZone4.IsChecked == true) { ckZone4.IsChecked = false; }
                }
            }
            for (int i = 8; i <= 11; i++)
            {
                if (sender == ckKey[i, 7])
                {
                    if (ckKey[i, 7].IsChecked == true && ckZone4.IsChecked == false) { ckZone4.IsChecked = true; }
                    if (ckKey[i, 7].IsChecked == false && ckZone4.IsChecked == true) { ckZone4.IsChecked = false; }
                }
            }

            // [11, 3] is not listed in any group, so toggling it changes no zone checkbox.
            if (sender == ckKey[11, 4]) { if (ckKey[11, 4].IsChecked == true && ckZone4.IsChecked == false) { ckZone4.IsChecked = true; } else { if (ckKey[11, 4].IsChecked == false && ckZone4.IsChecked == true) { ckZone4.IsChecked = false; } } }
            if (sender == ckKey[11, 5]) { if (ckKey[11, 5].IsChecked == true && ckZone4.IsChecked == false) { ckZone4.IsChecked = true; } else { if (ckKey[11, 5].IsChecked == false && ckZone4.IsChecked == true) { ckZone4.IsChecked = false; } } }

            // Zone 5 uses only the first indices 12 to 15, which no other zone touches. It holds
            // [12,0..2], [13,0..4] and [14,0..4] from the loops, plus the singles below, 17 keys
            // in all.
            for (int i = 0; i <= 2; i++)
            {
                if (sender == ckKey[12, i])
                {
                    if (ckKey[12, i].IsChecked == true && ckZone5.IsChecked == false) { ckZone5.IsChecked = true; }
                    if (ckKey[12, i].IsChecked == false && ckZone5.IsChecked == true) { ckZone5.IsChecked = false; }
                }
            }
            for (int i = 0; i <= 4; i++)
            {
                if (sender == ckKey[13, i])
                {
                    if (ckKey[13, i].IsChecked == true && ckZone5.IsChecked == false) { ckZone5.IsChecked = true; }
                    if (ckKey[13, i].IsChecked == false && ckZone5.IsChecked == true) { ckZone5.IsChecked = false; }
                }
            }
            for (int i = 0; i <= 4; i++)
            {
                if (sender == ckKey[14, i])
                {
                    if (ckKey[14, i].IsChecked == true && ckZone5.IsChecked == false) { ckZone5.IsChecked = true; }
                    if (ckKey[14, i].IsChecked == false && ckZone5.IsChecked == true) { ckZone5.IsChecked = false; }
                }
            }
            // Remaining zone 5 singles: [12,4], and [15,0], [15,2] and [15,4] from the last first
            // index. Positions [12,3], [15,1] and [15,3] are not matched, so they leave every zone
            // checkbox unchanged.
            if (sender == ckKey[12, 4]) { if (ckKey[12, 4].IsChecked == true && ckZone5.IsChecked == false) { ckZone5.IsChecked = true; } else { if (ckKey[12, 4].IsChecked == false && ckZone5.IsChecked == true) { ckZone5.IsChecked = false; } } }
            if (sender == ckKey[15, 0]) { if (ckKey[15, 0].IsChecked == true && ckZone5.IsChecked == false) { ckZone5.IsChecked = true; } else { if (ckKey[15, 0].IsChecked == false && ckZone5.IsChecked == true) { ckZone5.IsChecked = false; } } }
            if (sender == ckKey[15, 4]) { if (ckKey[15, 4].IsChecked == true && ckZone5.IsChecked == false) { ckZone5.IsChecked = true; } else { if (ckKey[15, 4].IsChecked == false && ckZone5.IsChecked == true) { ckZone5.IsChecked = false; } } }
            // Last comparison in the handler. After it the method simply returns, having written
            // at most one zone checkbox.
            if (sender == ckKey[15, 2]) { if (ckKey[15, 2].IsChecked == true && ckZone5.IsChecked == false) { ckZone5.IsChecked = true; } else { if (ckKey[15, 2].IsChecked == false && ckZone5.IsChecked == true) { ckZone5.IsChecked = false; } } }
        }
        #endregion
    }
}
