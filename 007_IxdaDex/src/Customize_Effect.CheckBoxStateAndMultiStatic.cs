/*
 * Keeps the group shortcut checkboxes for all keys, WASD, QWER, numbers, function keys and arrow
 * keys consistent with the per-key checkbox grid, and copies the chosen static colour and
 * brightness into the per-key colour table. EmptyCheckBoxState only clears a group checkbox when
 * one of its member keys in ckKey is unchecked; it never sets one. SetMultiStaticColor acts only
 * when the selected effect's id is 0 and reads that list entry's settings, so lvEffect needs a
 * valid selection first. Both methods address ckKey as [column, row], and their full-grid loops
 * cover rows 0 to 7.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Ink;
using System.Windows.Media.Effects;



namespace IxdaDex
{
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Clears each enabled group checkbox whose member keys are not all checked, and skips
        /// disabled group checkboxes. IsChecked is a nullable bool, so a key in the indeterminate
        /// (null) state does not count as unchecked here.
        /// </summary>
        private void EmptyCheckBoxState()
        {
            //Detect ckAll.IsChecked State
            if (ckAll.IsEnabled == true)
            {
                // If any CheckBox in the keyboard in == false, ckAll.IsChecked = false;
                for (int iCol_RowItem = 0; iCol_RowItem < COL; iCol_RowItem++)
                {
                    for (int iRow_ColItem = 0; iRow_ColItem < 8; iRow_ColItem++)
                    {
                        if (ckKey[iCol_RowItem, iRow_ColItem].IsChecked == false)
                        {
                            ckAll.IsChecked = false;
                            // The break only leaves the row loop and the column loop keeps
                            // scanning, which does not change the result because ckAll is already
                            // false.
                            break;
                        }
                    }
                }
            }
            //Detect ckWASD.IsChecked State
            if (ckWASD.IsEnabled == true)
            {
                // If any CheckBox in the keyboard in == false, ckWASD.IsChecked = false;
                if ((ckKey[1,  7].IsChecked == false)
                    || (ckKey[2,  6].IsChecked == false)
                    || (ckKey[2,  7].IsChecked == false)
                    || (ckKey[1,  3].IsChecked == false))
                {
                    // WASD members are [1,7], [2,6], [2,7] and [1,3]; like every group here,
                    // ckWASD is only cleared, never set back to true.
                    ckWASD.IsChecked = false;

                }
            }
            //Detect ckQWER.IsChecked State
            if (ckQWER.IsEnabled == true)
            {
                // If any CheckBox in the keyboard in == false, ckQWER.IsChecked = false;
                if ((ckKey[1,  6].IsChecked == false)
                    || (ckKey[1,  7].IsChecked == false)
                    || (ckKey[1,  2].IsChecked == false)
                    || (ckKey[2,  2].IsChecked == false))
                {
                    ckQWER.IsChecked = false;
                }
            }
            
            //Detect ckNumbers.IsChecked State
            if (ckNumbers.IsEnabled == true)
            {
                // If any CheckBox in the keyboard in == false, ckNumbers.IsChecked = false;
                if (ckKey[0,  6].IsChecked == false || ckKey[0,  7].IsChecked == false)
                { 
                    ckNumbers.IsChecked = false;
                }
                // Number-group members are row 1 of columns 1 through 8 inclusive, plus [0,6] and
                // [0,7]; either test can clear ckNumbers on its own.
                for (int iRow_ColItem = 1; iRow_ColItem <= 8; iRow_ColItem++)
                {
                    if (ckKey[iRow_ColItem,  1].IsChecked == false)
                    { 
                        ckNumbers.IsChecked = false;
                       break;
                    }
                }
            }
            //Detect ckFnKeys.IsChecked State
            if (ckFnKeys.IsEnabled == true)
            {
                // If any CheckBox in the keyboard in == false, ckFnKeys.IsChecked = false;
                for (int iRow_ColItem = 1; iRow_ColItem <= 10; iRow_ColItem++)
                {
                    // Function-key members are row 0 of columns 1 through 10 inclusive, plus [5,6]
                    // and [5,7]; the break only stops this scan, so the second test below still
                    // runs.
                    if ( ckKey[iRow_ColItem,  0].IsChecked == false )
                    {
                        ckFnKeys.IsChecked = false;
                        break;
                    }
                }
                if (ckKey[5,  6].IsChecked == false
                    || ckKey[5,  7].IsChecked == false )
                { 
                     ckFnKeys.IsChecked = false;
                }
            }
            //Detect ckArrowKeys.IsChecked State
            if (ckArrowKeys.IsEnabled == true)
            {
                // If any CheckBox in the keyboard in == false, ckArrowKeys.IsChecked = false;
                if (ckKey[10,  7].IsChecked == false
                   || ckKey[10,  6].IsChecked == false
                    || ckKey[11,  5].IsChecked == false
                    || ckKey[11,  4].IsChecked == false)
                {
                    ckArrowKeys.IsChecked = false;
                }
            }
        }

        
        /// <summary>
        /// Writes the selected static colour into m_multiColor for every enabled key: checked keys
        /// get the colour and brightness, and unchecked keys get black. Disabled keys and keys in
        /// the null state keep their previous values.
        /// </summary>
        private void SetMultiStaticColor()
        {
            // Any other effect id leaves m_multiColor untouched.
            if (m_iEffectId[lvEffect.SelectedIndex] == 0)
            {
                //  Select all the key to change background effect colors.
                for (int iCol_RowItem = 0; iCol_RowItem < COL; iCol_RowItem++)
                {
                    for (int iRow_ColItem = 0; iRow_ColItem < 8; iRow_ColItem++)
                    {
                        if (ckKey[iCol_RowItem,  iRow_ColItem].IsChecked == true && ckKey[iCol_RowItem, iRow_ColItem].IsEnabled == true)
                        {
                            // Get Brightness
                            if (RBtnStaticBrightness_0.IsChecked == true)
                                m_settings[lvEffect.SelectedIndex].byteBrightness = 0;
                            // If several brightness radio buttons reported checked, the last one
                            // tested would win; if none is checked, byteBrightness keeps its
                            // stored value. The value is recomputed for every checked key and
                            // gives the same result each time.
                            if (RBtnStaticBrightness_25.IsChecked == true)
                                m_settings[lvEffect.SelectedIndex].byteBrightness = (byte)Brightness_25;
                            if (RBtnStaticBrightness_50.IsChecked == true)
                                m_settings[lvEffect.SelectedIndex].byteBrightness = (byte)Brightness_50;
                            if (RBtnStaticBrightness_75.IsChecked == true)
                                m_settings[lvEffect.SelectedIndex].byteBrightness = (byte)Brightness_75;
                            if (RBtnStaticBrightness_100.IsChecked == true)
                                m_settings[lvEffect.SelectedIndex].byteBrightness = (byte)Brightness_100;

                            // Get Lightness
                            m_multiColor.byteLightness[iCol_RowItem, iRow_ColItem] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].byteBrightness);

                            
                            // Set Color
                            m_multiColor.byteColor[iCol_RowItem, iRow_ColItem, 0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[0]);
                            // Convert.ToByte throws rather than wrapping for numeric input outside
                            // 0 to 255, which would stop the loop partway with earlier keys
                            // already updated.
                            m_multiColor.byteColor[iCol_RowItem, iRow_ColItem, 1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[1]);
                            m_multiColor.byteColor[iCol_RowItem, iRow_ColItem, 2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[2]);
                        }

                        if (ckKey[iCol_RowItem, iRow_ColItem].IsChecked == false && ckKey[iCol_RowItem, iRow_ColItem].IsEnabled == true)
                        {
                                // Only the colour is zeroed, so byteLightness for an unchecked key
                                // keeps whatever value it last held.
                                m_multiColor.byteColor[iCol_RowItem, iRow_ColItem, 0] = (byte)0;
                                m_multiColor.byteColor[iCol_RowItem, iRow_ColItem, 1] = (byte)0;
                                m_multiColor.byteColor[iCol_RowItem, iRow_ColItem, 2] = (byte)0;
                        }
                    }
                }
            }
        }
    }
}
