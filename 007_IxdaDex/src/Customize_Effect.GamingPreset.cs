/*
 * Enables or disables the gaming-preset checkboxes by testing one sample cell of the ckKey grid
 * for each preset. A preset is changed only while it is checked; an unchecked preset keeps its
 * enabled state. Because IsChecked is a nullable bool, comparing it with true treats an
 * indeterminate (null) box as unchecked.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxdaDex
{
    /// <summary>
    /// Interaction logic for Customize_Effect.xaml
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        void CheckGamingPreset()
        {
            // ckKey[0, 0] stands for the whole keyboard: if it is disabled while ckAll is checked,
            // all six preset boxes are disabled, not only ckAll.
            if (!ckKey[0, 0].IsEnabled && ckAll.IsChecked == true)
            {
                ckAll.IsEnabled = false;
                ckArrowKeys.IsEnabled = false;
                ckFnKeys.IsEnabled = false;
                ckNumbers.IsEnabled = false;
                ckQWER.IsEnabled = false;
                ckWASD.IsEnabled = false;
            }
            else
            {
                // Re-enables all six presets. The blocks below can then disable single presets
                // again from their own sample keys, so this block must stay first.
                if (ckKey[0, 0].IsEnabled && ckAll.IsChecked == true)
                {
                    ckAll.IsEnabled = true;
                    ckArrowKeys.IsEnabled = true;
                    ckFnKeys.IsEnabled = true;
                    ckNumbers.IsEnabled = true;
                    ckQWER.IsEnabled = true;
                    ckWASD.IsEnabled = true;
                }
            }
            // Each later block follows the same rule for one preset, with its own sample cell:
            // [10, 7] for arrows, [5, 7] for function keys, [0, 6] for numbers, [1, 6] for QWER,
            // [1, 7] for WASD.
            if (!ckKey[10, 7].IsEnabled && ckArrowKeys.IsChecked == true)
            {
                ckArrowKeys.IsEnabled = false;
            }
            else
            {
                if (ckKey[10, 7].IsEnabled && ckArrowKeys.IsChecked == true)
                {
                    ckArrowKeys.IsEnabled = true;
                }
            }
            if (!ckKey[5, 7].IsEnabled && ckFnKeys.IsChecked == true)
            {
                ckFnKeys.IsEnabled = false;
            }
            else
            {
                if (ckKey[5, 7].IsEnabled && ckFnKeys.IsChecked == true)
                {
                    ckFnKeys.IsEnabled = true;
                }
            }
            if (!ckKey[0, 6].IsEnabled && ckNumbers.IsChecked == true)
            {
                ckNumbers.IsEnabled = false;
            }
            else
            {
                if (ckKey[0, 6].IsEnabled && ckNumbers.IsChecked == true)
                {
                    ckNumbers.IsEnabled = true;
                }
            }
            if (!ckKey[1, 6].IsEnabled && ckQWER.IsChecked == true)
            {
                ckQWER.IsEnabled = false;
            }
            else
            {
                if (ckKey[1, 6].IsEnabled && ckQWER.IsChecked == true)
                {
                    ckQWER.IsEnabled = true;
                }
            }
            if (!ckKey[1, 7].IsEnabled && ckWASD.IsChecked == true)
            {
                ckWASD.IsEnabled = false;
            }
            else
            {
                if (ckKey[1, 7].IsEnabled && ckWASD.IsChecked == true)
                {
                    ckWASD.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// The body is empty, so calling it changes nothing.
        /// </summary>
        public void Customize_init()
        {
        }
    }
}
