/*
 * Lays out, shows and hides the checkbox controls of the two-dimensional array ckKey on a Canvas,
 * picks which effect settings canvas is visible, and copies the user's key choices into per-slot
 * effect and colour arrays. The layout methods set only absolute Canvas positions, sizes and
 * visibility; each pair of fixed indices [x, y] always gets the same pixel spot, so screen order
 * and index order differ. The "_105" variants place the same keys 4 px lower and 5 px further
 * right than the plain ones, and ShowKeyPad_105 puts its bottom keys on the same top, 241, as
 * SetKeyCoordinates_Row6_105. SetEffectArray and GetMultiStaticParameters both read the checked
 * and enabled state of every ckKey and index their results by lvEffect.SelectedIndex, so the
 * selected list entry decides which effect slot is written.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Management;
using System.Timers;
using System.Windows.Media.Animation;
using System.Windows.Interop;
using System.Windows.Threading;

namespace DordeLix
{
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Places eleven keys in one row at top 241, left to right from 409 to 842, and makes them
        /// visible; it sets no Height, so each key keeps the height it already has.
        /// </summary>
        private void SetKeyCoordinates_Row6_105()
        {
            // Every key in this row shares this top; 241 is also the bottom-row top in
            // ShowKeyPad_105 and HideKeyPad_105, so the two blocks line up.
            int j = 241;

            // The indices do not follow screen order: [0,5] comes first, then [4,6], [4,7] and
            // [3,5], so a change must keep each index pair on its own pixel spot.
            ckKey[0, 5].Width = 25;
            Canvas.SetLeft(ckKey[0, 5], 409);
            Canvas.SetTop(ckKey[0, 5], j);
            ckKey[0, 5].Visibility = System.Windows.Visibility.Visible;
            ckKey[4, 6].Width = 23;
            Canvas.SetLeft(ckKey[4, 6], 440);
            Canvas.SetTop(ckKey[4, 6], j);
            ckKey[4, 6].Visibility = System.Windows.Visibility.Visible;
            ckKey[4, 7].Width = 23;
            Canvas.SetLeft(ckKey[4, 7], 468);
            Canvas.SetTop(ckKey[4, 7], j);
            ckKey[4, 7].Visibility = System.Windows.Visibility.Visible;
            // At 153 px this key runs from 499 to 652, and the next key starts at 658, leaving the
            // same gap of about 6 px that the smaller keys use.
            ckKey[3, 5].Width = 153;
            Canvas.SetLeft(ckKey[3, 5], 499);
            Canvas.SetTop(ckKey[3, 5], j);
            ckKey[3, 5].Visibility = System.Windows.Visibility.Visible;
            ckKey[7, 5].Width = 26;
            Canvas.SetLeft(ckKey[7, 5], 658);
            Canvas.SetTop(ckKey[7, 5], j);
            ckKey[7, 5].Visibility = System.Windows.Visibility.Visible;
            ckKey[8, 5].Width = 25;
            Canvas.SetLeft(ckKey[8, 5], 691);
            Canvas.SetTop(ckKey[8, 5], j);
            ckKey[8, 5].Visibility = System.Windows.Visibility.Visible;
            ckKey[9, 5].Width = 24;
            Canvas.SetLeft(ckKey[9, 5], 723);
            Canvas.SetTop(ckKey[9, 5], j);
            ckKey[9, 5].Visibility = System.Windows.Visibility.Visible;
            ckKey[10, 5].Width = 24;
            Canvas.SetLeft(ckKey[10, 5], 754);
            Canvas.SetTop(ckKey[10, 5], j);
            ckKey[10, 5].Visibility = System.Windows.Visibility.Visible;
            // These last three keys get no Width, so they keep the width they already have and sit
            // about 25 px apart.
            Canvas.SetLeft(ckKey[10, 6], 792);
            Canvas.SetTop(ckKey[10, 6], j);
            ckKey[10, 6].Visibility = System.Windows.Visibility.Visible;
            Canvas.SetLeft(ckKey[11, 5], 817);
            Canvas.SetTop(ckKey[11, 5], j);
            ckKey[11, 5].Visibility = System.Windows.Visibility.Visible;
            Canvas.SetLeft(ckKey[11, 4], 842);
            Canvas.SetTop(ckKey[11, 4], j);
            ckKey[11, 4].Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Shows the block of keys in array columns 12 to 15 as a grid of five rows at tops 137,
        /// 161, 187, 212 and 238 and lefts 870, 896, 921 and 946; some rows leave a cell out
        /// because a taller or wider key covers it.
        /// </summary>
        private void ShowKeyPad()
        {
            int j;
            j = 137;

            Canvas.SetLeft(ckKey[12, 4], 870);
            Canvas.SetTop(ckKey[12, 4], j);
            ckKey[12, 4].Visibility = System.Windows.Visibility.Visible;
            Canvas.SetLeft(ckKey[13, 4], 896);
            Canvas.SetTop(ckKey[13, 4], j);
            ckKey[13, 4].Visibility = System.Windows.Visibility.Visible;
            Canvas.SetLeft(ckKey[14, 4], 921);
            Canvas.SetTop(ckKey[14, 4], j);
            ckKey[14, 4].Visibility = System.Windows.Visibility.Visible;
            Canvas.SetLeft(ckKey[15, 4], 946);
            Canvas.SetTop(ckKey[15, 4], j);
            ckKey[15, 4].Visibility = System.Windows.Visibility.Visible;

            j = 161;
            Canvas.SetLeft(ckKey[12, 0], 870);
            Canvas.SetTop(ckKey[12, 0], j);
            ckKey[12, 0].Visibility = System.Windows.Visibility.Visible;
            Canvas.SetLeft(ckKey[13, 0], 896);
            Canvas.SetTop(ckKey[13, 0], j);
            ckKey[13, 0].Visibility = System.Windows.Visibility.Visible;
            Canvas.SetLeft(ckKey[14, 0], 921);
            Canvas.SetTop(ckKey[14, 0], j);
            ckKey[14, 0].Visibility = System.Windows.Visibility.Visible;
            // At height 43 this key runs from 161 to 204, which covers the 187 row in column 15,
            // so that row places only columns 12 to 14.
            ckKey[15, 0].Height = 43;
            Canvas.SetLeft(ckKey[15, 0], 946);
            Canvas.SetTop(ckKey[15, 0], j);
            ckKey[15, 0].Visibility = System.Windows.Visibility.Visible;

            j = 187;
            Canvas.SetLeft(ckKey[12, 1], 870);
            Canvas.SetTop(ckKey[12, 1], j);
            ckKey[12, 1].Visibility = System.Windows.Visibility.Visible;
            Canvas.SetLeft(ckKey[13, 1], 896);
            Canvas.SetTop(ckKey[13, 1], j);
            ckKey[13, 1].Visibility = System.Windows.Visibility.Visible;
            Canvas.SetLeft(ckKey[14, 1], 921);
            Canvas.SetTop(ckKey[14, 1], j);
            ckKey[14, 1].Visibility = System.Windows.Visibility.Visible;

            j = 212;
            Canvas.SetLeft(ckKey[12, 2], 870);
            Canvas.SetTop(ckKey[12, 2], j);
            ckKey[12, 2].Visibility = System.Windows.Visibility.Visible;
            Canvas.SetLeft(ckKey[13, 2], 896);
            Canvas.SetTop(ckKey[13, 2], j);
            ckKey[13, 2].Visibility = System.Windows.Visibility.Visible;
            Canvas.SetLeft(ckKey[14, 2], 921);
            Canvas.SetTop(ckKey[14, 2], j);
            ckKey[14, 2].Visibility = System.Windows.Visibility.Visible;
            // At height 45 this key runs from 212 to 257, which covers the 238 row in column 15,
            // so the last row has no column 15 key.
            ckKey[15, 2].Height = 45;
            Canvas.SetLeft(ckKey[15, 2], 946);
            Canvas.SetTop(ckKey[15, 2], j);
            ckKey[15, 2].Visibility = System.Windows.Visibility.Visible;

            j = 238;
            // Width 42 from left 870 reaches 912 and covers both the 870 and 896 slots, so the
            // last row places no [12,3] and this key is drawn at column 12's left.
            ckKey[13, 3].Width = 42;
            Canvas.SetLeft(ckKey[13, 3], 870);
            Canvas.SetTop(ckKey[13, 3], j);
            ckKey[13, 3].Visibility = System.Windows.Visibility.Visible;
            Canvas.SetLeft(ckKey[14, 3], 921);
            Canvas.SetTop(ckKey[14, 3], j);
            ckKey[14, 3].Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Undoes ShowKeyPad: it moves the same keys about 56 px left, near lefts 814, 840, 865 and
        /// 890, and sets them Hidden, which in WPF stops them drawing and taking mouse input.
        /// </summary>
        private void HideKeyPad()
        {
            int j;
            j = 137;

            Canvas.SetLeft(ckKey[12, 4], 814);
            Canvas.SetTop(ckKey[12, 4], j);
            ckKey[12, 4].Visibility = System.Windows.Visibility.Hidden;
            Canvas.SetLeft(ckKey[13, 4], 840);
            Canvas.SetTop(ckKey[13, 4], j);
            ckKey[13, 4].Visibility = System.Windows.Visibility.Hidden;
            Canvas.SetLeft(ckKey[14, 4], 865);
            Canvas.SetTop(ckKey[14, 4], j);
            ckKey[14, 4].Visibility = System.Windows.Visibility.Hidden;
            Canvas.SetLeft(ckKey[15, 4], 890);
            Canvas.SetTop(ckKey[15, 4], j);
            ckKey[15, 4].Visibility = System.Windows.Visibility.Hidden;

            j = 161;
            Canvas.SetLeft(ckKey[12, 0], 814);
            Canvas.SetTop(ckKey[12, 0], j);
            ckKey[12, 0].Visibility = System.Windows.Visibility.Hidden;
            Canvas.SetLeft(ckKey[13, 0], 840);
            Canvas.SetTop(ckKey[13, 0], j);
            ckKey[13, 0].Visibility = System.Windows.Visibility.Hidden;
            Canvas.SetLeft(ckKey[14, 0], 865);
            Canvas.SetTop(ckKey[14, 0], j);
            ckKey[14, 0].Visibility = System.Windows.Visibility.Hidden;
            // The heights and the width are set again here as in ShowKeyPad, so a key's size is
            // the same whichever of the two methods ran last.
            ckKey[15, 0].Height = 43;
            Canvas.SetLeft(ckKey[15, 0], 890);
            Canvas.SetTop(ckKey[15, 0], j);
            ckKey[15, 0].Visibility = System.Windows.Visibility.Hidden;

            j = 187;
            Canvas.SetLeft(ckKey[12, 1], 814);
            Canvas.SetTop(ckKey[12, 1], j);
            ckKey[12, 1].Visibility = System.Windows.Visibility.Hidden;
            Canvas.SetLeft(ckKey[13, 1], 840);
            Canvas.SetTop(ckKey[13, 1], j);
            ckKey[13, 1].Visibility = System.Windows.Visibility.Hidden;
            Canvas.SetLeft(ckKey[14, 1], 864);
            Canvas.SetTop(ckKey[14, 1], j);
            ckKey[14, 1].Visibility = System.Windows.Visibility.Hidden;

            j = 212;
            Canvas.SetLeft(ckKey[12, 2], 814);
            Canvas.SetTop(ckKey[12, 2], j);
            ckKey[12, 2].Visibility = System.Windows.Visibility.Hidden;
            Canvas.SetLeft(ckKey[13, 2], 839);
            Canvas.SetTop(ckKey[13, 2], j);
            ckKey[13, 2].Visibility = System.Windows.Visibility.Hidden;
            Canvas.SetLeft(ckKey[14, 2], 865);
            Canvas.SetTop(ckKey[14, 2], j);
            ckKey[14, 2].Visibility = System.Windows.Visibility.Hidden;
            ckKey[15, 2].Height = 45;
            Canvas.SetLeft(ckKey[15, 2], 890);
            Canvas.SetTop(ckKey[15, 2], j);
            ckKey[15, 2].Visibility = System.Windows.Visibility.Hidden;

            j = 238;
            ckKey[13, 3].Width = 42;
            Canvas.SetLeft(ckKey[13, 3], 814);
            Canvas.SetTop(ckKey[13, 3], j);
            ckKey[13, 3].Visibility = System.Windows.Visibility.Hidden;
            Canvas.SetLeft(ckKey[14, 3], 865);
            Canvas.SetTop(ckKey[14, 3], j);
            ckKey[14, 3].Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Same grid and cell gaps as ShowKeyPad, moved 4 px down (tops 141 to 241) and 5 px right
        /// (lefts 875 to 951); pair it with HideKeyPad_105 and SetKeyCoordinates_Row6_105.
        /// </summary>
        private void ShowKeyPad_105()
        {
            int j;
            j = 141;

            Canvas.SetLeft(ckKey[12, 4], 875);
            Canvas.SetTop(ckKey[12, 4], j);
            ckKey[12, 4].Visibility = System.Windows.Visibility.Visible;
            Canvas.SetLeft(ckKey[13, 4], 900);
            Canvas.SetTop(ckKey[13, 4], j);
            ckKey[13, 4].Visibility = System.Windows.Visibility.Visible;
            Canvas.SetLeft(ckKey[14, 4], 926);
            Canvas.SetTop(ckKey[14, 4], j);
            ckKey[14, 4].Visibility = System.Windows.Visibility.Visible;
            Canvas.SetLeft(ckKey[15, 4], 951);
            Canvas.SetTop(ckKey[15, 4], j);
            ckKey[15, 4].Visibility = System.Windows.Visibility.Visible;

            j = 165;
            Canvas.SetLeft(ckKey[12, 0], 875);
            Canvas.SetTop(ckKey[12, 0], j);
            ckKey[12, 0].Visibility = System.Windows.Visibility.Visible;
            Canvas.SetLeft(ckKey[13, 0], 900);
            Canvas.SetTop(ckKey[13, 0], j);
            ckKey[13, 0].Visibility = System.Windows.Visibility.Visible;
            Canvas.SetLeft(ckKey[14, 0], 926);
            Canvas.SetTop(ckKey[14, 0], j);
            ckKey[14, 0].Visibility = System.Windows.Visibility.Visible;
            ckKey[15, 0].Height = 43;
            Canvas.SetLeft(ckKey[15, 0], 951);
            Canvas.SetTop(ckKey[15, 0], j);
            ckKey[15, 0].Visibility = System.Windows.Visibility.Visible;

            j = 191;
            Canvas.SetLeft(ckKey[12, 1], 875);
            Canvas.SetTop(ckKey[12, 1], j);
            ckKey[12, 1].Visibility = System.Windows.Visibility.Visible;
            Canvas.SetLeft(ckKey[13, 1], 900);
            Canvas.SetTop(ckKey[13, 1], j);
            ckKey[13, 1].Visibility = System.Windows.Visibility.Visible;
            Canvas.SetLeft(ckKey[14, 1], 926);
            Canvas.SetTop(ckKey[14, 1], j);
            ckKey[14, 1].Visibility = System.Windows.Visibility.Visible;

            j = 216;
            Canvas.SetLeft(ckKey[12, 2], 875);
            Canvas.SetTop(ckKey[12, 2], j);
            ckKey[12, 2].Visibility = System.Windows.Visibility.Visible;
            Canvas.SetLeft(ckKey[13, 2], 900);
            Canvas.SetTop(ckKey[13, 2], j);
            ckKey[13, 2].Visibility = System.Windows.Visibility.Visible;
            Canvas.SetLeft(ckKey[14, 2], 926);
            Canvas.SetTop(ckKey[14, 2], j);
            ckKey[14, 2].Visibility = System.Windows.Visibility.Visible;
            ckKey[15, 2].Height = 45;
            Canvas.SetLeft(ckKey[15, 2], 951);
            Canvas.SetTop(ckKey[15, 2], j);
            ckKey[15, 2].Visibility = System.Windows.Visibility.Visible;

            // This bottom row shares top 241 with the row placed by SetKeyCoordinates_Row6_105.
            j = 241;
            ckKey[13, 3].Width = 42;
            Canvas.SetLeft(ckKey[13, 3], 875);
            Canvas.SetTop(ckKey[13, 3], j);
            ckKey[13, 3].Visibility = System.Windows.Visibility.Visible;
            Canvas.SetLeft(ckKey[14, 3], 926);
            Canvas.SetTop(ckKey[14, 3], j);
            ckKey[14, 3].Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Uses the same hidden lefts as HideKeyPad but the tops of ShowKeyPad_105, so only the
        /// vertical place differs between the two hide methods.
        /// </summary>
        private void HideKeyPad_105()
        {
            int j;
            j = 141;

            Canvas.SetLeft(ckKey[12, 4], 814);
            Canvas.SetTop(ckKey[12, 4], j);
            ckKey[12, 4].Visibility = System.Windows.Visibility.Hidden;
            Canvas.SetLeft(ckKey[13, 4], 840);
            Canvas.SetTop(ckKey[13, 4], j);
            ckKey[13, 4].Visibility = System.Windows.Visibility.Hidden;
            Canvas.SetLeft(ckKey[14, 4], 865);
            Canvas.SetTop(ckKey[14, 4], j);
            ckKey[14, 4].Visibility = System.Windows.Visibility.Hidden;
            Canvas.SetLeft(ckKey[15, 4], 890);
            Canvas.SetTop(ckKey[15, 4], j);
            ckKey[15, 4].Visibility = System.Windows.Visibility.Hidden;

            j = 165;
            Canvas.SetLeft(ckKey[12, 0], 814);
            Canvas.SetTop(ckKey[12, 0], j);
            ckKey[12, 0].Visibility = System.Windows.Visibility.Hidden;
            Canvas.SetLeft(ckKey[13, 0], 840);
            Canvas.SetTop(ckKey[13, 0], j);
            ckKey[13, 0].Visibility = System.Windows.Visibility.Hidden;
            Canvas.SetLeft(ckKey[14, 0], 865);
            Canvas.SetTop(ckKey[14, 0], j);
            ckKey[14, 0].Visibility = System.Windows.Visibility.Hidden;
            ckKey[15, 0].Height = 43;
            Canvas.SetLeft(ckKey[15, 0], 890);
            Canvas.SetTop(ckKey[15, 0], j);
            ckKey[15, 0].Visibility = System.Windows.Visibility.Hidden;

            j = 191;
            Canvas.SetLeft(ckKey[12, 1], 814);
            Canvas.SetTop(ckKey[12, 1], j);
            ckKey[12, 1].Visibility = System.Windows.Visibility.Hidden;
            Canvas.SetLeft(ckKey[13, 1], 840);
            Canvas.SetTop(ckKey[13, 1], j);
            ckKey[13, 1].Visibility = System.Windows.Visibility.Hidden;
            Canvas.SetLeft(ckKey[14, 1], 864);
            Canvas.SetTop(ckKey[14, 1], j);
            ckKey[14, 1].Visibility = System.Windows.Visibility.Hidden;

            j = 216;
            Canvas.SetLeft(ckKey[12, 2], 814);
            Canvas.SetTop(ckKey[12, 2], j);
            ckKey[12, 2].Visibility = System.Windows.Visibility.Hidden;
            Canvas.SetLeft(ckKey[13, 2], 839);
            Canvas.SetTop(ckKey[13, 2], j);
            ckKey[13, 2].Visibility = System.Windows.Visibility.Hidden;
            Canvas.SetLeft(ckKey[14, 2], 865);
            Canvas.SetTop(ckKey[14, 2], j);
            ckKey[14, 2].Visibility = System.Windows.Visibility.Hidden;
            ckKey[15, 2].Height = 45;
            Canvas.SetLeft(ckKey[15, 2], 890);
            Canvas.SetTop(ckKey[15, 2], j);
            ckKey[15, 2].Visibility = System.Windows.Visibility.Hidden;

            j = 241;
            ckKey[13, 3].Width = 42;
            Canvas.SetLeft(ckKey[13, 3], 814);
            Canvas.SetTop(ckKey[13, 3], j);
            ckKey[13, 3].Visibility = System.Windows.Visibility.Hidden;
            Canvas.SetLeft(ckKey[14, 3], 865);
            Canvas.SetTop(ckKey[14, 3], j);
            ckKey[14, 3].Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Hides all ten effect canvases first so that at most one stays visible, then shows the
        /// one that matches iEffectId.
        /// </summary>
        private void ShowEffect(int iEffectId)
        {
            Canvas_Static.Visibility = System.Windows.Visibility.Hidden;
            Canvas_Breathing.Visibility = System.Windows.Visibility.Hidden;
            Canvas_ColorCycle.Visibility = System.Windows.Visibility.Hidden;
            Canvas_Wave.Visibility = System.Windows.Visibility.Hidden;
            Canvas_Ripple.Visibility = System.Windows.Visibility.Hidden;
            Canvas_Reactive.Visibility = System.Windows.Visibility.Hidden;
            Canvas_StarryNight.Visibility = System.Windows.Visibility.Hidden;
            Canvas_Quicksand.Visibility = System.Windows.Visibility.Hidden;
            Canvas_Current.Visibility = System.Windows.Visibility.Hidden;
            Canvas_RainDrop.Visibility = System.Windows.Visibility.Hidden;

            // The cases are not in numeric order: 3 shows Canvas_Reactive and 4 shows Canvas_Wave.
            // An id outside 0 to 9 matches no case and leaves every canvas hidden.
            switch (iEffectId)
            {
                case 0:     //StaticLighting
                    Canvas_Static.Visibility = System.Windows.Visibility.Visible;
                    break;
                case 1:     //BreathingLighting
                    Canvas_Breathing.Visibility = System.Windows.Visibility.Visible;
                    break;
                case 2:     //ColorCyclingLighting
                    Canvas_ColorCycle.Visibility = System.Windows.Visibility.Visible;
                    break;
                case 4:     //WaveLighting
                    Canvas_Wave.Visibility = System.Windows.Visibility.Visible;
                    break;
                case 5:     //RippleLighting
                    Canvas_Ripple.Visibility = System.Windows.Visibility.Visible;
                    break;
                case 3:     //ReactiveLighting
                    Canvas_Reactive.Visibility = System.Windows.Visibility.Visible;
                    break;
                case 6:     //StarryNightLighting
                    Canvas_StarryNight.Visibility = System.Windows.Visibility.Visible;
                    break;
                case 7:     //QuicksandLighting
                    Canvas_Quicksand.Visibility = System.Windows.Visibility.Visible;
                    break;
                case 8:     //CurrentLightling
                    Canvas_Current.Visibility = System.Windows.Visibility.Visible;
                    break;
                case 9:     //RainDropLighting
                    Canvas_RainDrop.Visibility = System.Windows.Visibility.Visible;
                    break;
            }
        }

        /// <summary>
        /// 設定光效模式
        /// </summary>
        private void SetEffectArray()
        {
            // Walks columns 0 to COL-1 and rows 0 to 7 of ckKey, so the array needs at least COL
            // by 8 entries. For the slot chosen by lvEffect.SelectedIndex it records which keys
            // are selected and what effect byte each gets. lvEffect.SelectedIndex must be a valid
            // slot, since it indexes the arrays directly.
            for (int x = 0; x < COL; x++)
            {
                for (int y = 0; y < 8; y++)
                {
                    // IsChecked is a nullable bool, so the "== true" test is needed. A key that is
                    // checked but disabled, or whose IsChecked is null, matches neither branch,
                    // and its earlier values stay as they were.
                    if (ckKey[x, y].IsChecked == true && ckKey[x, y].IsEnabled == true)
                    {
                        m_bCheckedKey[lvEffect.SelectedIndex, x, y] = true;

                        // Example: if m_iEffectId[2] is 5 and slot 2 is selected, a checked and
                        // enabled [3,5] gets m_byteSelectEffectArray[3,5] = 5. An id below 0 or
                        // above 255 would make Convert.ToByte throw an OverflowException.
                        if (m_iEffectId[lvEffect.SelectedIndex] == 0)
                            m_byteSelectEffectArray[x, y] = 0x00;   // byEffectID not set (no effect)
                        else
                            m_byteSelectEffectArray[x, y] = Convert.ToByte(m_iEffectId[lvEffect.SelectedIndex]);

                        // Only effect ids 1, 4, 5 and 7 are also written into the key's
                        // CheckArrary entry, at position iKeyCheckCount. That counter is not
                        // changed here, so every key in one pass writes to the same position.
                        if (m_iEffectId[lvEffect.SelectedIndex] == 1 || m_iEffectId[lvEffect.SelectedIndex] == 4 || m_iEffectId[lvEffect.SelectedIndex] == 5 || m_iEffectId[lvEffect.SelectedIndex] == 7)
                        {
                            CheckArrary[x, y].iEffect[iKeyCheckCount] = Convert.ToByte(m_iEffectId[lvEffect.SelectedIndex]);
                        }
                    }
                    else if (ckKey[x, y].IsChecked == false)
                    {
                        // This branch does not test IsEnabled, so an unchecked key is cleared even
                        // when it is disabled.
                        m_bCheckedKey[lvEffect.SelectedIndex, x, y] = false;
                        // 0xFE marks a key that is not selected. It is kept apart from 0x00, which
                        // a selected key gets when the effect id is 0.
                        m_byteSelectEffectArray[x, y] = 0xFE;
                    }
                }
            }
        }

        /// <summary>
        /// Multi Static顏色設定
        /// </summary>
        private void GetMultiStaticParameters()
        {
            // Does anything only when the selected slot's effect id is 0; for any other id the
            // colour array is left untouched.
            if (m_iEffectId[lvEffect.SelectedIndex] == 0)
            {
                for (int x = 0; x < COL; x++)
                {
                    for (int y = 0; y < 8; y++)
                    {
                        // The three colour values of the selected slot's settings are copied to
                        // each checked and enabled key. Example: iColor {255, 128, 0} makes
                        // byteColor[x, y, 0..2] = 255, 128, 0. A value outside 0 to 255 makes
                        // Convert.ToByte throw an OverflowException.
                        if (ckKey[x, y].IsChecked == true && ckKey[x, y].IsEnabled == true)
                        {
                            m_multiColor.byteColor[x, y, 0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[0]);
                            m_multiColor.byteColor[x, y, 1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[1]);
                            m_multiColor.byteColor[x, y, 2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[2]);
                        }
                        else if (ckKey[x, y].IsChecked == false && ckKey[x, y].IsEnabled == true)
                        {
                            m_multiColor.byteColor[x, y, 0] = 0x00;
                            m_multiColor.byteColor[x, y, 1] = 0x00;
                            m_multiColor.byteColor[x, y, 2] = 0x00;
                        }
                    }
                }
            }
        }
    }
}
