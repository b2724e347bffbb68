/*
 * Keeps the group checkboxes (All, WASD, QWER, Numbers, F1-F12, Arrows) in line with the per-key
 * checkboxes, and copies the static brightness and color into the per-key color grid.
 * EmptyCheckBoxState clears each enabled group when at least one of its ckKey cells is unchecked,
 * and never sets a group back to checked. SetMultiStaticColor runs only for effect id 0. For
 * enabled keys it writes the selected m_settings brightness and color into m_multiColor when
 * checked, and zeroes the color when unchecked. Both index ckKey as [column, row] with rows 0 to
 * 7.
 */
using System;
using System.Windows.Controls;

namespace X801
{
    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// 全部如果沒有勾選後，離開鍵盤控制清空All/WASD/QWER/Numbers/F1-F12/Arrows
        /// </summary>
        private void EmptyCheckBoxState()
        {
            // All
            if (ckAll.IsEnabled)
            {
                // The break leaves only the row loop, so later columns are still scanned. It only
                // ever sets ckAll to false, so scanning on changes nothing.
                for (int i = 0; i < COL; i++)  // 欄
                {
                    for (int j = 0; j < 8; j++) // 列
                    {
                        // IsChecked is a nullable bool, so "== false" skips the null
                        // (indeterminate) state: such a key never clears a group here, and in
                        // SetMultiStaticColor it gets neither branch.
                        if (ckKey[i, j].IsChecked == false)
                        {
                            ckAll.IsChecked = false;
                            break;
                        }
                    }
                }
            }
            // WASD
            if (ckWASD.IsEnabled)
            {
                // Cell [1, 7] is also in the QWER check below, so unchecking it clears both
                // groups.
                if (ckKey[1, 7].IsChecked == false || 
                    ckKey[2, 6].IsChecked == false || 
                    ckKey[2, 7].IsChecked == false || 
                    ckKey[1, 3].IsChecked == false)
                {
                       ckWASD.IsChecked = false;
                }
            }
            // QWER
            if (ckQWER.IsEnabled)
            {
                if (ckKey[1, 6].IsChecked == false ||
                    ckKey[1, 7].IsChecked == false ||
                    ckKey[1, 2].IsChecked == false ||
                    ckKey[2, 2].IsChecked == false)
                {
                    ckQWER.IsChecked = false;
                }
            }
            // Numbers
            if (ckNumbers.IsEnabled)
            {
                if (ckKey[0, 6].IsChecked == false ||
                    ckKey[0, 7].IsChecked == false)
                {
                    ckNumbers.IsChecked = false;
                }
                // Besides the two column-0 cells above, Numbers needs row 1 of columns 1 through 8
                // inclusive. Both checks can only clear, so their order does not matter.
                for (int i = 1; i <= 8; i++)
                {
                    if (ckKey[i, 1].IsChecked == false)
                    {
                        ckNumbers.IsChecked = false;
                        break;
                    }
                }
            }
            // F1-F12
            if (ckFnKeys.IsEnabled)
            {
                // F1-F12 covers row 0 of columns 1 through 10, plus the two column-5 cells checked
                // next.
                for (int i = 1; i <= 10; i++)
                {
                    if (ckKey[i, 0].IsChecked == false)
                    {
                        ckFnKeys.IsChecked = false;
                        break;
                    }
                }
                if (ckKey[5, 6].IsChecked == false ||
                    ckKey[5, 7].IsChecked == false)
                {
                    ckFnKeys.IsChecked = false;
                }
            }
            // Arrows
            if (ckArrowKeys.IsEnabled)
            {
                if (ckKey[10, 7].IsChecked == false ||
                    ckKey[10, 6].IsChecked == false ||
                    ckKey[11, 5].IsChecked == false || 
                    ckKey[11, 4].IsChecked == false)
                {
                    ckArrowKeys.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// 靜態燈效(Ui -> X801)
        /// </summary>
        private void SetMultiStaticColor()
        {
            // lvEffect.SelectedIndex must be a valid index into both m_iEffectId and m_settings.
            // Any other effect id leaves m_multiColor unchanged.
            if (m_iEffectId[lvEffect.SelectedIndex] == 0)
            {
                // 畫面上Key亮度與顏色 -> 集合中亮度與顏色
                for (int i = 0; i < COL; i++)  // 欄
                {
                    for (int j = 0; j < 8; j++) // 列
                    {
                        // ckX選取的等級與顏色
                        if (ckKey[i, j].IsChecked == true && ckKey[i, j].IsEnabled)
                        {
                            // The radio checks run in order, so if several were checked the last
                            // one wins. If none is checked, the stored byteBrightness stays. The
                            // value is written back into m_settings for the selected effect, not
                            // only into the grid.
                            if (RBtnStaticBrightness_0.IsChecked == true)
                            {
                                m_settings[lvEffect.SelectedIndex].byteBrightness = 0;
                            }
                            if (RBtnStaticBrightness_25.IsChecked == true)
                            {
                                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_25;
                            }
                            if (RBtnStaticBrightness_50.IsChecked == true)
                            {
                                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_50;
                            }
                            if (RBtnStaticBrightness_75.IsChecked == true)
                            {
                                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_75;
                            }
                            if (RBtnStaticBrightness_100.IsChecked == true)
                            {
                                m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_100;
                            }

                            // Convert.ToByte throws OverflowException outside 0 to 255; for
                            // example, an iColor entry of 256 would stop the loop partway.
                            m_multiColor.byteLightness[i, j] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].byteBrightness);
                            m_multiColor.byteColor[i, j, 0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[0]);
                            m_multiColor.byteColor[i, j, 1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[1]);
                            m_multiColor.byteColor[i, j, 2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[2]);
                        }
                        // ckX未選取的等級與顏色
                        if (ckKey[i, j].IsChecked == false && ckKey[i, j].IsEnabled)
                        {
                            // Unchecked keys keep their old byteLightness; only the color goes to
                            // 0. Disabled keys are skipped in both branches.
                            m_multiColor.byteColor[i, j, 0] = 0;
                            m_multiColor.byteColor[i, j, 1] = 0;
                            m_multiColor.byteColor[i, j, 2] = 0;
                        }
                    }
                }
            }
        }
    }
}
