/*
 * Drives the on-screen keyboard preview and turns key selections into per-key effect data for the
 * effect entry selected in lvEffect. ShowEffect shows one effect's animation canvas. The layout
 * methods move, resize and show or hide ckKey check boxes at fixed canvas coordinates for the
 * arrow row and the numeric pad, with separate coordinates for the 105-key layout. SetEffectArray
 * and GetMultiStaticParameters scan every ckKey cell and write, for the checked keys, into the
 * shared tables m_bCheckedKey, m_byteSelectEffectArray and m_multiColor, all indexed by
 * lvEffect.SelectedIndex, which must be a valid index when they run.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Claymore
{
    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// See the animation on the interface
        /// </summary>
        /// <param name="iEffectId">Effect ID</param>
        private void ShowEffect(int iEffectId)
        {
            // hide all animations
            Canvas_Static.Visibility = Visibility.Hidden;
            Canvas_Breathing.Visibility = Visibility.Hidden;
            Canvas_ColorCycle.Visibility = Visibility.Hidden;
            Canvas_Wave.Visibility = Visibility.Hidden;
            Canvas_Ripple.Visibility = Visibility.Hidden;
            Canvas_Reactive.Visibility = Visibility.Hidden;
            Canvas_StarryNight.Visibility = Visibility.Hidden;
            Canvas_Quicksand.Visibility = Visibility.Hidden;

            // show animation by effect ID
            switch (iEffectId)
            {
                // All eight canvases are hidden first, so exactly one stays visible after a valid
                // ID and none after any ID outside 0 to 7. The IDs map to canvases in declaration
                // order except that 3 is Reactive and 4 is Wave, so the case order does not follow
                // the canvas order.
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
            }
        }

        // 105-Key

        /// <summary>
        /// Arrow's row coordinates of the 105-key layout
        /// </summary>
        private void SetKeyCoordinates_Row6_105()
        {
            // The arrow row sits three 26-pixel rows below the row at 154, so y = 154 + 78 = 232
            // for every key placed here.
            const int y = 154 + 26 * 3;

            // Each key gets an explicit width, left edge and top, then is made visible. Gaps
            // between left edges vary (334 to 367 to 399), so the positions are fixed coordinates,
            // not computed from a pitch.
            ckKey[0, 5].Width = 25;
            Canvas.SetLeft(ckKey[0, 5], 334);
            Canvas.SetTop(ckKey[0, 5], y);
            ckKey[0, 5].Visibility = Visibility.Visible;

            ckKey[4, 6].Width = 23;
            Canvas.SetLeft(ckKey[4, 6], 367);
            Canvas.SetTop(ckKey[4, 6], y);
            ckKey[4, 6].Visibility = Visibility.Visible;

            ckKey[4, 7].Width = 23;
            Canvas.SetLeft(ckKey[4, 7], 399);
            Canvas.SetTop(ckKey[4, 7], y);
            ckKey[4, 7].Visibility = Visibility.Visible;

            // Cell [3,5] is stretched to 153 pixels, spanning from 431 to 584, the widest key in
            // the row. SetEffectArray copies this cell's effect code into [6,5] after its scan.
            ckKey[3, 5].Width = 153;
            Canvas.SetLeft(ckKey[3, 5], 431);
            Canvas.SetTop(ckKey[3, 5], y);
            ckKey[3, 5].Visibility = Visibility.Visible;

            ckKey[7, 5].Width = 26;
            Canvas.SetLeft(ckKey[7, 5], 591);
            Canvas.SetTop(ckKey[7, 5], y);
            ckKey[7, 5].Visibility = Visibility.Visible;

            ckKey[8, 5].Width = 25;
            Canvas.SetLeft(ckKey[8, 5], 624);
            Canvas.SetTop(ckKey[8, 5], y);
            ckKey[8, 5].Visibility = Visibility.Visible;

            ckKey[9, 5].Width = 24;
            Canvas.SetLeft(ckKey[9, 5], 657);
            Canvas.SetTop(ckKey[9, 5], y);
            ckKey[9, 5].Visibility = Visibility.Visible;


            ckKey[10, 5].Width = 24;
            Canvas.SetLeft(ckKey[10, 5], 688);
            Canvas.SetTop(ckKey[10, 5], y);
            ckKey[10, 5].Visibility = Visibility.Visible;

            // These three keys get no Width here, so they keep whatever width they already had.
            // Only their position and visibility change.
            Canvas.SetLeft(ckKey[10, 6], 732);
            Canvas.SetTop(ckKey[10, 6], y);
            ckKey[10, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[11, 5], 757);
            Canvas.SetTop(ckKey[11, 5], y);
            ckKey[11, 5].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[11, 4], 783);
            Canvas.SetTop(ckKey[11, 4], y);
            ckKey[11, 4].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Modification of number pad
        /// </summary>
        private void ShowKeyPad()
        {
            // The pad is laid out as rows with tops 128, 154, 180, 205 and 231, and columns with
            // left edges near 814, 840, 865 and 890. The first ckKey index selects the column (12
            // to 15) and the second selects the row.
            int y = 128;

            Canvas.SetLeft(ckKey[12, 4], 814);
            Canvas.SetTop(ckKey[12, 4], y);
            ckKey[12, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[13, 4], 840);
            Canvas.SetTop(ckKey[13, 4], y);
            ckKey[13, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[14, 4], 865);
            Canvas.SetTop(ckKey[14, 4], y);
            ckKey[14, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[15, 4], 890);
            Canvas.SetTop(ckKey[15, 4], y);
            ckKey[15, 4].Visibility = Visibility.Visible;

            y = 154;

            Canvas.SetLeft(ckKey[12, 0], 814);
            Canvas.SetTop(ckKey[12, 0], y);
            ckKey[12, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[13, 0], 840);
            Canvas.SetTop(ckKey[13, 0], y);
            ckKey[13, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[14, 0], 865);
            Canvas.SetTop(ckKey[14, 0], y);
            ckKey[14, 0].Visibility = Visibility.Visible;

            // Height 43 makes [15,0] span its own row at 154 and the row at 180, ending at 197.
            // That is why the row at 180 places only columns 12 to 14.
            ckKey[15, 0].Height = 43;

            Canvas.SetLeft(ckKey[15, 0], 890);
            Canvas.SetTop(ckKey[15, 0], y);
            ckKey[15, 0].Visibility = Visibility.Visible;

            y += 26;

            Canvas.SetLeft(ckKey[12, 1], 814);
            Canvas.SetTop(ckKey[12, 1], y);
            ckKey[12, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[13, 1], 840);
            Canvas.SetTop(ckKey[13, 1], y);
            ckKey[13, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[14, 1], 864);
            Canvas.SetTop(ckKey[14, 1], y);
            ckKey[14, 1].Visibility = Visibility.Visible;

            // y is set to 205 outright rather than advanced by 26 from 180, which would give 206.
            // The last row is then 205 + 26 = 231.
            y = 205;

            Canvas.SetLeft(ckKey[12, 2], 814);
            Canvas.SetTop(ckKey[12, 2], y);
            ckKey[12, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[13, 2], 839);
            Canvas.SetTop(ckKey[13, 2], y);
            ckKey[13, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[14, 2], 865);
            Canvas.SetTop(ckKey[14, 2], y);
            ckKey[14, 2].Visibility = Visibility.Visible;

            // Height 45 stretches [15,2] from 205 down over the row at 231, so that row fills only
            // columns 13 and 14.
            ckKey[15, 2].Height = 45;

            Canvas.SetLeft(ckKey[15, 2], 890);
            Canvas.SetTop(ckKey[15, 2], y);
            ckKey[15, 2].Visibility = Visibility.Visible;

            y += 26;

            // Width 42 at left 814 lets [13,3] cover both the 814 and 840 columns of the bottom
            // row. No [12,3] is placed.
            ckKey[13, 3].Width = 42;

            Canvas.SetLeft(ckKey[13, 3], 814);
            Canvas.SetTop(ckKey[13, 3], y);
            ckKey[13, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[14, 3], 865);
            Canvas.SetTop(ckKey[14, 3], y);
            ckKey[14, 3].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Hide number pad, restore original layout
        /// </summary>
        private void HideKeyPad()
        {
            // Writes the same positions and sizes as ShowKeyPad but hides every pad key. A later
            // ShowKeyPad therefore finds them already in place, and a switch from the 105-key
            // coordinates goes back to these defaults.
            int y = 128;

            Canvas.SetLeft(ckKey[12, 4], 814);
            Canvas.SetTop(ckKey[12, 4], y);
            ckKey[12, 4].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[13, 4], 840);
            Canvas.SetTop(ckKey[13, 4], y);
            ckKey[13, 4].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[14, 4], 865);
            Canvas.SetTop(ckKey[14, 4], y);
            ckKey[14, 4].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[15, 4], 890);
            Canvas.SetTop(ckKey[15, 4], y);
            ckKey[15, 4].Visibility = Visibility.Hidden;

            y = 154;

            Canvas.SetLeft(ckKey[12, 0], 814);
            Canvas.SetTop(ckKey[12, 0], y);
            ckKey[12, 0].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[13, 0], 840);
            Canvas.SetTop(ckKey[13, 0], y);
            ckKey[13, 0].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[14, 0], 865);
            Canvas.SetTop(ckKey[14, 0], y);
            ckKey[14, 0].Visibility = Visibility.Hidden;

            // Height and width are re-applied even though the keys are hidden, so a key resized by
            // another layout gets its default size back.
            ckKey[15, 0].Height = 43;

            Canvas.SetLeft(ckKey[15, 0], 890);
            Canvas.SetTop(ckKey[15, 0], y);
            ckKey[15, 0].Visibility = Visibility.Hidden;

            y += 26;

            Canvas.SetLeft(ckKey[12, 1], 814);
            Canvas.SetTop(ckKey[12, 1], y);
            ckKey[12, 1].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[13, 1], 840);
            Canvas.SetTop(ckKey[13, 1], y);
            ckKey[13, 1].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[14, 1], 864);
            Canvas.SetTop(ckKey[14, 1], y);
            ckKey[14, 1].Visibility = Visibility.Hidden;

            y = 205;

            Canvas.SetLeft(ckKey[12, 2], 814);
            Canvas.SetTop(ckKey[12, 2], y);
            ckKey[12, 2].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[13, 2], 839);
            Canvas.SetTop(ckKey[13, 2], y);
            ckKey[13, 2].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[14, 2], 865);
            Canvas.SetTop(ckKey[14, 2], y);
            ckKey[14, 2].Visibility = Visibility.Hidden;

            ckKey[15, 2].Height = 45;

            Canvas.SetLeft(ckKey[15, 2], 890);
            Canvas.SetTop(ckKey[15, 2], y);
            ckKey[15, 2].Visibility = Visibility.Hidden;

            y += 26;

            ckKey[13, 3].Width = 42;

            Canvas.SetLeft(ckKey[13, 3], 814);
            Canvas.SetTop(ckKey[13, 3], y);
            ckKey[13, 3].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[14, 3], 865);
            Canvas.SetTop(ckKey[14, 3], y);
            ckKey[14, 3].Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Show number pad of the 105-key layout
        /// </summary>
        private void ShowKeyPad_105()
        {
            // The 105-key pad sits about eight pixels further right (822, 847, 872, 896) and
            // starts at 126. The rows then step by 26 from 153, giving 153, 179, 205 and 231.
            int y = 126;

            Canvas.SetLeft(ckKey[12, 4], 822);
            Canvas.SetTop(ckKey[12, 4], y);
            ckKey[12, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[13, 4], 847);
            Canvas.SetTop(ckKey[13, 4], y);
            ckKey[13, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[14, 4], 872);
            Canvas.SetTop(ckKey[14, 4], y);
            ckKey[14, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[15, 4], 896);
            Canvas.SetTop(ckKey[15, 4], y);
            ckKey[15, 4].Visibility = Visibility.Visible;

            y = 153;

            Canvas.SetLeft(ckKey[12, 0], 822);
            Canvas.SetTop(ckKey[12, 0], y);
            ckKey[12, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[13, 0], 847);
            Canvas.SetTop(ckKey[13, 0], y);
            ckKey[13, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[14, 0], 872);
            Canvas.SetTop(ckKey[14, 0], y);
            ckKey[14, 0].Visibility = Visibility.Visible;

            ckKey[15, 0].Height = 43;

            // In this layout the tall keys [15,0] and [15,2] are placed one or two pixels right of
            // [15,4] (897 and 898 against 896), so the columns are not perfectly aligned.
            Canvas.SetLeft(ckKey[15, 0], 897);
            Canvas.SetTop(ckKey[15, 0], y);
            ckKey[15, 0].Visibility = Visibility.Visible;

            y += 26;

            Canvas.SetLeft(ckKey[12, 1], 822);
            Canvas.SetTop(ckKey[12, 1], y);
            ckKey[12, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[13, 1], 847);
            Canvas.SetTop(ckKey[13, 1], y);
            ckKey[13, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[14, 1], 872);
            Canvas.SetTop(ckKey[14, 1], y);
            ckKey[14, 1].Visibility = Visibility.Visible;

            y += 26;

            Canvas.SetLeft(ckKey[12, 2], 822);
            Canvas.SetTop(ckKey[12, 2], y);
            ckKey[12, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[13, 2], 847);
            Canvas.SetTop(ckKey[13, 2], y);
            ckKey[13, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[14, 2], 873);
            Canvas.SetTop(ckKey[14, 2], y);
            ckKey[14, 2].Visibility = Visibility.Visible;

            ckKey[15, 2].Height = 45;

            Canvas.SetLeft(ckKey[15, 2], 898);
            Canvas.SetTop(ckKey[15, 2], y);
            ckKey[15, 2].Visibility = Visibility.Visible;

            y += 26;
            // The bottom row is 205 + 26 = 231. [13,3] again gets width 42 so that it covers the
            // 822 and 847 columns.
            ckKey[13, 3].Width = 42;

            Canvas.SetLeft(ckKey[13, 3], 822);
            Canvas.SetTop(ckKey[13, 3], y);
            ckKey[13, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[14, 3], 873);
            Canvas.SetTop(ckKey[14, 3], y);
            ckKey[14, 3].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Hide number pad of the 105-key layout, restore original layout
        /// </summary>
        private void HideKeyPad_105()
        {
            // Uses exactly the non-105 coordinates and sizes of HideKeyPad, not the 105-key ones
            // from ShowKeyPad_105. After hiding, the pad keys are back at the default layout
            // whichever variant showed them.
            int y = 128;

            Canvas.SetLeft(ckKey[12, 4], 814);
            Canvas.SetTop(ckKey[12, 4], y);
            ckKey[12, 4].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[13, 4], 840);
            Canvas.SetTop(ckKey[13, 4], y);
            ckKey[13, 4].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[14, 4], 865);
            Canvas.SetTop(ckKey[14, 4], y);
            ckKey[14, 4].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[15, 4], 890);
            Canvas.SetTop(ckKey[15, 4], y);
            ckKey[15, 4].Visibility = Visibility.Hidden;

            y = 154;

            Canvas.SetLeft(ckKey[12, 0], 814);
            Canvas.SetTop(ckKey[12, 0], y);
            ckKey[12, 0].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[13, 0], 840);
            Canvas.SetTop(ckKey[13, 0], y);
            ckKey[13, 0].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[14, 0], 865);
            Canvas.SetTop(ckKey[14, 0], y);
            ckKey[14, 0].Visibility = Visibility.Hidden;

            ckKey[15, 0].Height = 43;

            Canvas.SetLeft(ckKey[15, 0], 890);
            Canvas.SetTop(ckKey[15, 0], y);
            ckKey[15, 0].Visibility = Visibility.Hidden;

            y += 26;

            Canvas.SetLeft(ckKey[12, 1], 814);
            Canvas.SetTop(ckKey[12, 1], y);
            ckKey[12, 1].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[13, 1], 840);
            Canvas.SetTop(ckKey[13, 1], y);
            ckKey[13, 1].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[14, 1], 864);
            Canvas.SetTop(ckKey[14, 1], y);
            ckKey[14, 1].Visibility = Visibility.Hidden;

            y = 205;

            Canvas.SetLeft(ckKey[12, 2], 814);
            Canvas.SetTop(ckKey[12, 2], y);
            ckKey[12, 2].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[13, 2], 839);
            Canvas.SetTop(ckKey[13, 2], y);
            ckKey[13, 2].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[14, 2], 865);
            Canvas.SetTop(ckKey[14, 2], y);
            ckKey[14, 2].Visibility = Visibility.Hidden;

            ckKey[15, 2].Height = 45;

            Canvas.SetLeft(ckKey[15, 2], 890);
            Canvas.SetTop(ckKey[15, 2], y);
            ckKey[15, 2].Visibility = Visibility.Hidden;

            y += 26;

            ckKey[13, 3].Width = 42;

            Canvas.SetLeft(ckKey[13, 3], 814);
            Canvas.SetTop(ckKey[13, 3], y);
            ckKey[13, 3].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[14, 3], 865);
            Canvas.SetTop(ckKey[14, 3], y);
            ckKey[14, 3].Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Set the effect profile for keys
        /// </summary>
        private void SetEffectArray()
        {
            // Scans cells with the first index from 0 to COL-1 and the second from 0 to 7. A cell
            // that is checked but disabled, or whose IsChecked is null, falls through both
            // branches and keeps its previous code and m_bCheckedKey flag. After the scan the code
            // for [6,5] is overwritten with the code for [3,5].
            for (int i = 0; i < COL; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    // Both checks compare against true explicitly because IsChecked is a nullable
                    // bool. The selection is recorded per effect entry, while the effect code goes
                    // into the single shared per-key array.
                    if (ckKey[i, j].IsChecked == true &&
                       ckKey[i, j].IsEnabled == true)
                    {
                        m_bCheckedKey[lvEffect.SelectedIndex, i, j] = true;
                        if (m_iEffectId[lvEffect.SelectedIndex] == 0)
                        {
                            // Effect ID 0 is stored as code 176 rather than as its own ID. Every
                            // other ID except the wave case is stored as the ID itself, for
                            // example ID 2 becomes code 2.
                            m_byteSelectEffectArray[i, j] = 176;
                        }
                        else if (m_iEffectId[lvEffect.SelectedIndex] == 4)
                        {
                            m_byteSelectEffectArray[i, j] = Convert.ToByte(m_iEffectId[lvEffect.SelectedIndex]);
                            // For ID 4 the code starts as 4 and becomes 8 only when
                            // rbColorPattern_Wave is checked together with rbColorPattern0_Wave or
                            // rbColorPattern1_Wave. If rbColorPattern_Wave is unchecked, the key
                            // keeps code 4 whatever the other two say.
                            if (rbColorPattern_Wave.IsChecked == true &&
                                (rbColorPattern0_Wave.IsChecked == true ||
                                rbColorPattern1_Wave.IsChecked == true))
                            {
                                m_byteSelectEffectArray[i, j] = 8;
                            }
                        }
                        else
                        {
                            // Convert.ToByte throws an OverflowException for an effect ID below 0
                            // or above 255, leaving the arrays partly updated.
                            m_byteSelectEffectArray[i, j] = Convert.ToByte(m_iEffectId[lvEffect.SelectedIndex]);
                        }
                    }
                    else if (ckKey[i, j].IsChecked == false)
                    {
                        // An explicitly unchecked key is cleared and given code 254 even when it
                        // is disabled. This differs from the checked branch, which skips disabled
                        // keys.
                        m_bCheckedKey[lvEffect.SelectedIndex, i, j] = false;
                        m_byteSelectEffectArray[i, j] = 254;
                    }
                }
            }
            
            // compensation
            m_byteSelectEffectArray[6, 5]
                = m_byteSelectEffectArray[3, 5];
        }

        /// <summary>
        /// Static effect only needs R/G/B of each key
        /// </summary>
        private void GetMultiStaticParameters()
        {
            // Runs only when the selected entry uses effect ID 0. For any other effect it changes
            // nothing, so per-key colors from a previous static setup stay in m_multiColor.
            if (m_iEffectId[lvEffect.SelectedIndex] == 0)
            {
                for (int i = 0; i < COL; i++)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        if (ckKey[i, j].IsChecked == true &&
                            ckKey[i, j].IsEnabled == true)
                        {
                            // Each checked and enabled key gets the entry's single color, with
                            // index 0, 1 and 2 in the same order as iColor. For example, iColor
                            // {255, 128, 0} writes bytes 255, 128 and 0. A component outside 0 to
                            // 255 makes Convert.ToByte throw an OverflowException.
                            m_multiColor.byteColor[i, j, 0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[0]);
                            m_multiColor.byteColor[i, j, 1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[1]);
                            m_multiColor.byteColor[i, j, 2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[2]);
                        }

                        if (ckKey[i, j].IsChecked == false &&
                            ckKey[i, j].IsEnabled == true)
                        {
                            // Unchecked enabled keys are set to black (0, 0, 0). Disabled keys
                            // match neither condition and keep their stored color.
                            m_multiColor.byteColor[i, j, 0] = 0x00;
                            m_multiColor.byteColor[i, j, 1] = 0x00;
                            m_multiColor.byteColor[i, j, 2] = 0x00;
                        }
                    }
                }
            }
        }
    }
}
