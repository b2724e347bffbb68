/*
 * Keeps group checkboxes consistent with a grid of per-key checkboxes and turns checked keys into
 * a per-key colour table for the static effect. EmptyCheckBoxState only ever clears enabled group
 * boxes when a key in their set is unchecked; it never checks them. SetMultiStaticColor acts only
 * when the selected effect id is 0, copying brightness and RGB from the selected effect's settings
 * into m_multiColor. Both index ckKey as [first, second], with the second index running 0 to 7.
 */
using System;
using System.Diagnostics; // Debug
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace ZALDENIX
{
    public partial class Customize_Effect : System.Windows.Controls.UserControl
    {
        private void EmptyCheckBoxState()
        {
            // Any unchecked key in the full COL by 8 grid clears ckAll; the break leaves only the
            // inner loop, so later columns may clear it again with the same result.
            if (ckAll.IsEnabled == true)
            {
                for (int i1 = 0; i1 < ZALDENIX.Customize_Effect.COL; i1++)
                {
                    for (int i2 = 0; i2 < 8; i2++)
                    {
                        if (ckKey[i1, i2].IsChecked == false)
                        {
                            ckAll.IsChecked = false;
                            break;
                        }
                    }
                }
            }

            if (ckWASD.IsEnabled == true)
            {
                // The group is cleared if any one of these four fixed cells is unchecked; an
                // all-checked set leaves its current state alone.
                if ((ckKey[1, 7].IsChecked == false)
                    || (ckKey[2, 6].IsChecked == false)
                    || (ckKey[2, 7].IsChecked == false)
                    || (ckKey[1, 3].IsChecked == false))
                {
                    ckWASD.IsChecked = false;
                }
            }
            if (ckQWER.IsEnabled == true)
            {
                if ((ckKey[1, 6].IsChecked == false)
                    || (ckKey[1, 7].IsChecked == false)
                    || (ckKey[1, 2].IsChecked == false)
                    || (ckKey[2, 2].IsChecked == false))
                {
                    ckQWER.IsChecked = false;
                }
            }
            if (ckNumbers.IsEnabled == true)
            {
                if ((ckKey[0, 6].IsChecked == false)
                    || (ckKey[0, 7].IsChecked == false))
                {
                    ckNumbers.IsChecked = false;
                }
                // Together with cells [0,6] and [0,7], this covers [1,1] through [8,1], so ckKey's
                // first dimension must be at least 9.
                for (int i = 1; i <= 8; i++)
                {
                    if (ckKey[i, 1].IsChecked == false)
                    {
                        ckNumbers.IsChecked = false;
                        break;
                    }
                }
            }
            if (ckFnKeys.IsEnabled == true)
            {
                // Covers [1,0] through [10,0] plus [5,6] and [5,7]; any one unchecked clears
                // ckFnKeys.
                for (int i = 1; i <= 10; i++)
                {
                    if (ckKey[i, 0].IsChecked == false)
                    {
                        ckFnKeys.IsChecked = false;
                        break;
                    }
                }
                if ((ckKey[5, 6].IsChecked == false)
                    || (ckKey[5, 7].IsChecked == false))
                {
                    ckFnKeys.IsChecked = false;
                }
            }
            if (ckArrowKeys.IsEnabled == true)
            {
                // Needs a first dimension of at least 12 for the [11,x] cells.
                if ((ckKey[10, 7].IsChecked == false)
                    || (ckKey[10, 6].IsChecked == false)
                    || (ckKey[11, 5].IsChecked == false)
                    || (ckKey[11, 4].IsChecked == false))
                {
                    ckArrowKeys.IsChecked = false;
                }
            }
        }

        private void SetMultiStaticColor()
        {
            // Effects whose id is not 0 leave m_multiColor untouched.
            if (m_iEffectId[lvEffect.SelectedIndex] == 0)
            {
                // Generate Setting to write in RGB register
                for (int ic = 0; ic < 16; ic++)
                {
                    // The loop spans 16 by 8 cells regardless of COL; disabled keys fall through
                    // both branches and keep their previous values.
                    for (int ir = 0; ir < 8; ir++)
                    {
                        if (ckKey[ic, ir].IsChecked == true && ckKey[ic, ir].IsEnabled == true)
                        {
                            // These checks run in order, so if several radio buttons were checked
                            // the last one wins; if none is, byteBrightness keeps its prior value.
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

                            // Convert.ToByte throws OverflowException for values outside 0 to 255,
                            // so brightness and each iColor channel must stay in that range.
                            m_multiColor.byteLightness[ic, ir] =
                                Convert.ToByte(m_settings[lvEffect.SelectedIndex].byteBrightness);
                            m_multiColor.byteColor[ic, ir, 0] =
                              Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[0]);
                            m_multiColor.byteColor[ic, ir, 1] =
                              Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[1]);
                            m_multiColor.byteColor[ic, ir, 2] =
                              Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[2]);
                        }
                        else if (ckKey[ic, ir].IsChecked == false && ckKey[ic, ir].IsEnabled == true)
                        {
                            // Unchecked keys get black, but their byteLightness entry is not
                            // reset.
                            m_multiColor.byteColor[ic, ir, 0] = 0;
                            m_multiColor.byteColor[ic, ir, 1] = 0;
                            m_multiColor.byteColor[ic, ir, 2] = 0;
                        }
                    }
                }
            }
        }

    }
}
