/*
 * Keeps the gaming-preset checkboxes in step with the key grid. Each preset's enabled state is
 * copied from one sample checkbox in ckKey, but only while that preset is checked.
 * CheckGamingPreset runs the ckAll step first, so the per-preset steps after it can overwrite what
 * it set.
 */
using System.Windows;
using System.Windows.Controls;

namespace X801
{
    public partial class Customize_Effect : UserControl
    {
        private void CheckGamingPreset()
        {
            // When ckAll is checked, all six preset boxes follow ckKey[0, 0]. Unchecked presets
            // match neither branch and keep their current enabled state.
            if (ckKey[0, 0].IsEnabled == false && ckAll.IsChecked == true)
            {
                ckAll.IsEnabled = false;
                ckArrowKeys.IsEnabled = false;
                ckFnKeys.IsEnabled = false;
                ckNumbers.IsEnabled = false;
                ckQWER.IsEnabled = false;
                ckWASD.IsEnabled = false;
            }
            else if (ckKey[0, 0].IsEnabled == true && ckAll.IsChecked == true)
            {
                ckAll.IsEnabled = true;
                ckArrowKeys.IsEnabled = true;
                ckFnKeys.IsEnabled = true;
                ckNumbers.IsEnabled = true;
                ckQWER.IsEnabled = true;
                ckWASD.IsEnabled = true;
            }

            // Because this runs after the ckAll step, a checked preset can be re-enabled here. For
            // example, with ckKey[0, 0] disabled, ckKey[10, 7] enabled and both boxes checked,
            // ckArrowKeys ends up enabled.
            if (ckKey[10, 7].IsEnabled == false && ckArrowKeys.IsChecked == true)
            {
                ckArrowKeys.IsEnabled = false;
            }
            else if (ckKey[10, 7].IsEnabled == true && ckArrowKeys.IsChecked == true)
            {
                ckArrowKeys.IsEnabled = true;
            }

            if (ckKey[5, 7].IsEnabled == false && ckFnKeys.IsChecked == true)
            {
                ckFnKeys.IsEnabled = false;
            }
            else if (ckKey[5, 7].IsEnabled == true && ckFnKeys.IsChecked == true)
            {
                ckFnKeys.IsEnabled = true;
            }

            if (ckKey[0, 6].IsEnabled == false && ckNumbers.IsChecked == true)
            {
                ckNumbers.IsEnabled = false;
            }
            else if (ckKey[0, 6].IsEnabled == true && ckNumbers.IsChecked == true)
            {
                ckNumbers.IsEnabled = true;
            }

            if (ckKey[1, 6].IsEnabled == false && ckQWER.IsChecked == true)
            {
                ckQWER.IsEnabled = false;
            }
            else if (ckKey[1, 6].IsEnabled == true && ckQWER.IsChecked == true)
            {
                ckQWER.IsEnabled = true;
            }

            // This is the last check, so its result is final for this call.
            if (ckKey[1, 7].IsEnabled == false && ckWASD.IsChecked == true)
            {
                ckWASD.IsEnabled = false;
            }
            else if (ckKey[1, 7].IsEnabled == true && ckWASD.IsChecked == true)
            {
                ckWASD.IsEnabled = true;
            }
        }

        public void Customize_init()
        {
        }
    }
}
