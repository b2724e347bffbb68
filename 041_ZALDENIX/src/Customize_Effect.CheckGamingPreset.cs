/*
 * Keeps the preset checkboxes (all keys, arrows, function keys, numbers, QWER, WASD) enabled or
 * disabled to match one entry each of the ckKey checkbox grid. Only presets that are currently
 * checked are touched, so an unchecked preset keeps whatever enabled state it already had.
 */
using System.Management;
using System.Xml.XPath;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ZALDENIX
{
    public partial class Customize_Effect : System.Windows.Controls.UserControl
    {
        public void Customize_init()
        {
          
        }

        /// <summary>
        /// Each ckKey entry that is read must already exist, so the grid must be built before this
        /// runs.
        /// </summary>
        private void CheckGamingPreset()
        {
            // When ckAll is checked, all six preset boxes first follow ckKey[0,0]; when ckAll is
            // unchecked, this pair changes nothing.
            if (!ckKey[0, 0].IsEnabled && ckAll.IsChecked == true)
            {
                ckAll.IsEnabled = false;
                ckArrowKeys.IsEnabled = false;
                ckFnKeys.IsEnabled = false;
                ckNumbers.IsEnabled = false;
                ckQWER.IsEnabled = false;
                ckWASD.IsEnabled = false;
            }
            if (ckKey[0, 0].IsEnabled && ckAll.IsChecked == true)
            {
                ckAll.IsEnabled = true;
                ckArrowKeys.IsEnabled = true;
                ckFnKeys.IsEnabled = true;
                ckNumbers.IsEnabled = true;
                ckQWER.IsEnabled = true;
                ckWASD.IsEnabled = true;
            }

            // These checks run after the ckAll pair, so a checked preset ends with its own entry's
            // state: ckArrowKeys checked, ckKey[0,0] enabled and ckKey[10,7] disabled leaves
            // ckArrowKeys disabled.
            if (!ckKey[10, 7].IsEnabled && ckArrowKeys.IsChecked == true)
            {
                ckArrowKeys.IsEnabled = false;
            }
            if (ckKey[10, 7].IsEnabled && ckArrowKeys.IsChecked == true)
            {
                ckArrowKeys.IsEnabled = true;
            }
            if (!ckKey[5, 7].IsEnabled && ckFnKeys.IsChecked == true)
            {
                ckFnKeys.IsEnabled = false;
            }
            if (ckKey[5, 7].IsEnabled && ckFnKeys.IsChecked == true)
            {
                ckFnKeys.IsEnabled = true;
            }
            if (!ckKey[0, 6].IsEnabled && ckNumbers.IsChecked == true)
            {
                ckNumbers.IsEnabled = false;
            }
            if (ckKey[0, 6].IsEnabled && ckNumbers.IsChecked == true)
            {
                ckNumbers.IsEnabled = true;
            }
            if (!ckKey[1, 6].IsEnabled && ckQWER.IsChecked == true)
            {
                ckQWER.IsEnabled = false;
            }
            if (ckKey[1, 6].IsEnabled && ckQWER.IsChecked == true)
            {
                ckQWER.IsEnabled = true;
            }
            if (!ckKey[1, 7].IsEnabled && ckWASD.IsChecked == true)
            {
                ckWASD.IsEnabled = false;
            }
            // Each pair tests opposite conditions, so at most one branch of a pair sets the box.
            if (ckKey[1, 7].IsEnabled && ckWASD.IsChecked == true)
            {
                ckWASD.IsEnabled = true;
            }
        }
    }
}
