/*
 * Lays out the key checkboxes held in the two-dimensional ckKey grid on this control's canvas,
 * switches which effect settings canvas is shown, and turns the checked keys into per-key effect
 * and color data. The layout methods place each key at absolute Canvas coordinates. The first
 * index picks the on-screen column and the second picks a row, with row 4 drawn above rows 0 to 3
 * in the keypad block. The _105 variants use slightly different offsets. SetEffectArray and
 * GetMultiStaticParameters both read every key's check state together with lvEffect.SelectedIndex,
 * and write into class-level arrays that other code can then read.
 */
using System.Windows;
using System.Windows.Controls;
using System;

namespace XA02
{
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Places one horizontal row of keys at Y = 240 and makes each visible. Only the first
        /// eight get an explicit Width, which sets the key's span. For example, ckKey[3, 5] at
        /// width 123 runs from X 506 to 629, which leaves an 11-unit gap before ckKey[7, 5] at 640.
        /// The last three keys keep whatever width they already have.
        /// </summary>
        void SetKeyCoordinates_Row6_105()
        {
            int TOP = 240;
            ckKey[0, 5].Width = 52;
            Canvas.SetLeft(ckKey[0, 5], 386);
            Canvas.SetTop(ckKey[0, 5], TOP);
            ckKey[0, 5].Visibility = Visibility.Visible;

            ckKey[4, 6].Width = 18;
            Canvas.SetLeft(ckKey[4, 6], 445);
            Canvas.SetTop(ckKey[4, 6], TOP);
            ckKey[4, 6].Visibility = Visibility.Visible;

            ckKey[4, 7].Width = 23;          
            Canvas.SetLeft(ckKey[4, 7], 470);
            Canvas.SetTop(ckKey[4, 7], TOP);
            ckKey[4, 7].Visibility = Visibility.Visible;

            ckKey[3, 5].Width = 123;
            Canvas.SetLeft(ckKey[3, 5], 506);
            Canvas.SetTop(ckKey[3, 5], TOP);
            ckKey[3, 5].Visibility = Visibility.Visible;

            ckKey[7, 5].Width = 26;
            Canvas.SetLeft(ckKey[7, 5], 640);
            Canvas.SetTop(ckKey[7, 5], TOP);
            ckKey[7, 5].Visibility = Visibility.Visible;

            ckKey[8, 5].Width = 25;
            Canvas.SetLeft(ckKey[8, 5], 671);
            Canvas.SetTop(ckKey[8, 5], TOP);
            ckKey[8, 5].Visibility = Visibility.Visible;

            ckKey[9, 5].Width = 24;
            Canvas.SetLeft(ckKey[9, 5], 703);
            Canvas.SetTop(ckKey[9, 5], TOP);
            ckKey[9, 5].Visibility = Visibility.Visible;

            ckKey[10, 5].Width = 24;
            Canvas.SetLeft(ckKey[10, 5], 734);
            Canvas.SetTop(ckKey[10, 5], TOP);
            ckKey[10, 5].Visibility = Visibility.Visible;

            // --------------------------------ROW 6
            Canvas.SetLeft(ckKey[10, 6], 777);
            Canvas.SetTop(ckKey[10, 6], TOP);
            ckKey[10, 6].Visibility = Visibility.Visible;

            // The last three keys are 25 units apart: X 777, 802 and 827.
            Canvas.SetLeft(ckKey[11, 5], 802);
            Canvas.SetTop(ckKey[11, 5], TOP);
            ckKey[11, 5].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[11, 4], 827);
            Canvas.SetTop(ckKey[11, 4], TOP);
            ckKey[11, 4].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Places the keypad block, columns 12 to 15, on a 25-unit grid (X = 863, 888, 913, 938 and
        /// Y = 139, 164, 189, 214, 238), then shows each key. Cells without their own key here are
        /// covered by a neighbouring key that spans two cells.
        /// </summary>
        void ShowKeyPad()
        {
            int TOP = 139;
            Canvas.SetLeft(ckKey[12, 4], 863);
            Canvas.SetTop(ckKey[12, 4], TOP);
            ckKey[12, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[13, 4], 888);
            Canvas.SetTop(ckKey[13, 4], TOP);
            ckKey[13, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[14, 4], 913);
            Canvas.SetTop(ckKey[14, 4], TOP);
            ckKey[14, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[15, 4], 938);
            Canvas.SetTop(ckKey[15, 4], TOP);
            ckKey[15, 4].Visibility = Visibility.Visible;            
            // --------------------------------ROW 1
            TOP = 164;
            Canvas.SetLeft(ckKey[12, 0], 863);
            Canvas.SetTop(ckKey[12, 0], TOP);
            ckKey[12, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[13, 0], 888);
            Canvas.SetTop(ckKey[13, 0], TOP);
            ckKey[13, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[14, 0], 913);
            Canvas.SetTop(ckKey[14, 0], TOP);
            ckKey[14, 0].Visibility = Visibility.Visible;

            // Height 43 makes this key run from Y 164 to 207, covering the row at 189 as well, so
            // column 15 gets no key of its own in the next row.
            ckKey[15, 0].Height = 43;         
            Canvas.SetLeft(ckKey[15, 0], 938);
            Canvas.SetTop(ckKey[15, 0], TOP);
            ckKey[15, 0].Visibility = Visibility.Visible;            
            // --------------------------------ROW 2
            TOP = 189;
            Canvas.SetLeft(ckKey[12, 1], 863);
            Canvas.SetTop(ckKey[12, 1], TOP);
            ckKey[12, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[13, 1], 888);
            Canvas.SetTop(ckKey[13, 1], TOP);
            ckKey[13, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[14, 1], 913);
            Canvas.SetTop(ckKey[14, 1], TOP);
            ckKey[14, 1].Visibility = Visibility.Visible;
            // --------------------------------ROW 3
            TOP = 214;
            Canvas.SetLeft(ckKey[12, 2], 863);
            Canvas.SetTop(ckKey[12, 2], TOP);
            ckKey[12, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[13, 2], 888);
            Canvas.SetTop(ckKey[13, 2], TOP);
            ckKey[13, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[14, 2], 913);
            Canvas.SetTop(ckKey[14, 2], TOP);
            ckKey[14, 2].Visibility = Visibility.Visible;

            // Height 45 stretches from Y 214 to 259, spanning this row and the one at 238, so
            // column 15 has no key placed in that last row.
            ckKey[15, 2].Height = 45;            
            Canvas.SetLeft(ckKey[15, 2], 939);
            Canvas.SetTop(ckKey[15, 2], TOP);
            ckKey[15, 2].Visibility = Visibility.Visible;            
            // --------------------------------ROW 4
            TOP = 238;
            // Width 42 runs from X 863 to 905, covering columns 12 and 13, so no key is placed in
            // column 12 of this row.
            ckKey[13, 3].Width = 42;            
            Canvas.SetLeft(ckKey[13, 3], 863);
            Canvas.SetTop(ckKey[13, 3], TOP);
            ckKey[13, 3].Visibility = Visibility.Visible;          

            Canvas.SetLeft(ckKey[14, 3], 913);
            Canvas.SetTop(ckKey[14, 3], TOP);
            ckKey[14, 3].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Moves the same keypad keys to a grid shifted left and up (X from 814, Y from 128) and
        /// sets them Hidden. A Hidden control still takes part in layout but is neither drawn nor
        /// hit-testable, unlike Collapsed. Height and width are set to the same values as in
        /// ShowKeyPad, so a key's size is the same whichever of the two methods ran last.
        /// </summary>
        void HideKeyPad()
        {
            int TOP = 128;
            Canvas.SetLeft(ckKey[12, 4], 814);
            Canvas.SetTop(ckKey[12, 4], TOP);
            ckKey[12, 4].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[13, 4], 840);
            Canvas.SetTop(ckKey[13, 4], TOP);
            ckKey[13, 4].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[14, 4], 865);
            Canvas.SetTop(ckKey[14, 4], TOP);
            ckKey[14, 4].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[15, 4], 890);
            Canvas.SetTop(ckKey[15, 4], TOP);
            ckKey[15, 4].Visibility = Visibility.Hidden;
            // --------------------------------ROW 1
            TOP = 154;
            Canvas.SetLeft(ckKey[12, 0], 814);
            Canvas.SetTop(ckKey[12, 0], TOP);
            ckKey[12, 0].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[13, 0], 840);
            Canvas.SetTop(ckKey[13, 0], TOP);
            ckKey[13, 0].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[14, 0], 865);
            Canvas.SetTop(ckKey[14, 0], TOP);
            ckKey[14, 0].Visibility = Visibility.Hidden;

            ckKey[15, 0].Height = 43;
            Canvas.SetLeft(ckKey[15, 0], 890);
            Canvas.SetTop(ckKey[15, 0], TOP);
            ckKey[15, 0].Visibility = Visibility.Hidden;
            // --------------------------------ROW 2
            TOP = 180;
            Canvas.SetLeft(ckKey[12, 1], 814);
            Canvas.SetTop(ckKey[12, 1], TOP);
            ckKey[12, 1].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[13, 1], 840);
            Canvas.SetTop(ckKey[13, 1], TOP);
            ckKey[13, 1].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[14, 1], 864);
            Canvas.SetTop(ckKey[14, 1], TOP);
            ckKey[14, 1].Visibility = Visibility.Hidden;
            // --------------------------------ROW 3
            TOP = 205;
            Canvas.SetLeft(ckKey[12, 2], 814);
            Canvas.SetTop(ckKey[12, 2], TOP);
            ckKey[12, 2].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[13, 2], 839);
            Canvas.SetTop(ckKey[13, 2], TOP);
            ckKey[13, 2].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[14, 2], 865);
            Canvas.SetTop(ckKey[14, 2], TOP);
            ckKey[14, 2].Visibility = Visibility.Hidden;

            ckKey[15, 2].Height = 45;
            Canvas.SetLeft(ckKey[15, 2], 890);
            Canvas.SetTop(ckKey[15, 2], TOP);
            ckKey[15, 2].Visibility = Visibility.Hidden;
            // --------------------------------ROW 4
            TOP = 231;
            ckKey[13, 3].Width = 42;
            Canvas.SetLeft(ckKey[13, 3], 814);
            Canvas.SetTop(ckKey[13, 3], TOP);
            ckKey[13, 3].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[14, 3], 865);
            Canvas.SetTop(ckKey[14, 3], TOP);
            ckKey[14, 3].Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Uses the same key set and the same spanning keys as ShowKeyPad, but on X = 862, 887,
        /// 913, 938 and rows 140, 166, 192, 217, 243. That places each row between 1 and 5 units
        /// lower than in ShowKeyPad.
        /// </summary>
        void ShowKeyPad_105()
        {
            int TOP = 140;
            Canvas.SetLeft(ckKey[12, 4], 862);
            Canvas.SetTop(ckKey[12, 4], TOP);
            ckKey[12, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[13, 4], 887);
            Canvas.SetTop(ckKey[13, 4], TOP);
            ckKey[13, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[14, 4], 913);
            Canvas.SetTop(ckKey[14, 4], TOP);
            ckKey[14, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[15, 4], 938);
            Canvas.SetTop(ckKey[15, 4], TOP);
            ckKey[15, 4].Visibility = Visibility.Visible;            
            // --------------------------------ROW 1
            TOP = 166;
            Canvas.SetLeft(ckKey[12, 0], 862);
            Canvas.SetTop(ckKey[12, 0], TOP);
            ckKey[12, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[13, 0], 887);
            Canvas.SetTop(ckKey[13, 0], TOP);
            ckKey[13, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[14, 0], 913);
            Canvas.SetTop(ckKey[14, 0], TOP);
            ckKey[14, 0].Visibility = Visibility.Visible;

            // With a 26-unit row step, height 43 reaches Y 209 and covers the row at 192.
            ckKey[15, 0].Height = 43;
            Canvas.SetLeft(ckKey[15, 0], 938);
            Canvas.SetTop(ckKey[15, 0], TOP);
            ckKey[15, 0].Visibility = Visibility.Visible;
            // --------------------------------ROW 2
            TOP = 192;
            Canvas.SetLeft(ckKey[12, 1], 862);
            Canvas.SetTop(ckKey[12, 1], TOP);
            ckKey[12, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[13, 1], 887);
            Canvas.SetTop(ckKey[13, 1], TOP);
            ckKey[13, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[14, 1], 913);
            Canvas.SetTop(ckKey[14, 1], TOP);
            ckKey[14, 1].Visibility = Visibility.Visible;

            // --------------------------------ROW 3
            TOP = 217;
            Canvas.SetLeft(ckKey[12, 2], 862);
            Canvas.SetTop(ckKey[12, 2], TOP);
            ckKey[12, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[13, 2], 887);
            Canvas.SetTop(ckKey[13, 2], TOP);
            ckKey[13, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[14, 2], 913);
            Canvas.SetTop(ckKey[14, 2], TOP);
            ckKey[14, 2].Visibility = Visibility.Visible;

            // Height 45 reaches Y 262, covering the row at 243.
            ckKey[15, 2].Height = 45;
            Canvas.SetLeft(ckKey[15, 2], 938);
            Canvas.SetTop(ckKey[15, 2], TOP);
            ckKey[15, 2].Visibility = Visibility.Visible;
            // --------------------------------ROW 4
            TOP = 243;
            // Spans X 862 to 904, covering columns 12 and 13.
            ckKey[13, 3].Width = 42;
            Canvas.SetLeft(ckKey[13, 3], 862);
            Canvas.SetTop(ckKey[13, 3], TOP);
            ckKey[13, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[14, 3], 913);
            Canvas.SetTop(ckKey[14, 3], TOP);
            ckKey[14, 3].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Writes the same coordinates, sizes and Hidden state as HideKeyPad for every key, so
        /// either hide method leaves the keypad in the same state.
        /// </summary>
        void HideKeyPad_105()
        {
            int TOP = 128;
            Canvas.SetLeft(ckKey[12, 4], 814);
            Canvas.SetTop(ckKey[12, 4], TOP);
            ckKey[12, 4].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[13, 4], 840);
            Canvas.SetTop(ckKey[13, 4], TOP);
            ckKey[13, 4].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[14, 4], 865);
            Canvas.SetTop(ckKey[14, 4], TOP);
            ckKey[14, 4].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[15, 4], 890);
            Canvas.SetTop(ckKey[15, 4], TOP);
            ckKey[15, 4].Visibility = Visibility.Hidden;
            // --------------------------------ROW 1
            TOP = 154;
            Canvas.SetLeft(ckKey[12, 0], 814);
            Canvas.SetTop(ckKey[12, 0], TOP);
            ckKey[12, 0].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[13, 0], 840);
            Canvas.SetTop(ckKey[13, 0], TOP);
            ckKey[13, 0].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[14, 0], 865);
            Canvas.SetTop(ckKey[14, 0], TOP);
            ckKey[14, 0].Visibility = Visibility.Hidden;

            ckKey[15, 0].Height = 43;
            Canvas.SetLeft(ckKey[15, 0], 890);
            Canvas.SetTop(ckKey[15, 0], TOP);
            ckKey[15, 0].Visibility = Visibility.Hidden;
            // --------------------------------ROW 2
            TOP = 180;
            Canvas.SetLeft(ckKey[12, 1], 814);
            Canvas.SetTop(ckKey[12, 1], TOP);
            ckKey[12, 1].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[13, 1], 840);
            Canvas.SetTop(ckKey[13, 1], TOP);
            ckKey[13, 1].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[14, 1], 864);
            Canvas.SetTop(ckKey[14, 1], TOP);
            ckKey[14, 1].Visibility = Visibility.Hidden;
            // --------------------------------ROW 3
            TOP = 205;
            Canvas.SetLeft(ckKey[12, 2], 814);
            Canvas.SetTop(ckKey[12, 2], TOP);
            ckKey[12, 2].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[13, 2], 839);
            Canvas.SetTop(ckKey[13, 2], TOP);
            ckKey[13, 2].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[14, 2], 865);
            Canvas.SetTop(ckKey[14, 2], TOP);
            ckKey[14, 2].Visibility = Visibility.Hidden;

            ckKey[15, 2].Height = 45;
            Canvas.SetLeft(ckKey[15, 2], 890);
            Canvas.SetTop(ckKey[15, 2], TOP);
            ckKey[15, 2].Visibility = Visibility.Hidden;
            // --------------------------------ROW 4
            TOP = 231;
            ckKey[13, 3].Width = 42;
            Canvas.SetLeft(ckKey[13, 3], 814);
            Canvas.SetTop(ckKey[13, 3], TOP);
            ckKey[13, 3].Visibility = Visibility.Hidden;

            Canvas.SetLeft(ckKey[14, 3], 865);
            Canvas.SetTop(ckKey[14, 3], TOP);
            ckKey[14, 3].Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Hides all ten effect canvases first, then reveals the one whose MainWindow.LightEffect
        /// value matches iEffectId. Hiding first means at most one canvas is visible after a
        /// switch.
        /// </summary>
        void ShowEffect(int iEffectId)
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

            switch (iEffectId)
            {
                case (int)MainWindow.LightEffect.eStatic: Canvas_Static.Visibility = Visibility.Visible; break;
                case (int)MainWindow.LightEffect.eBreathing: Canvas_Breathing.Visibility = Visibility.Visible; break;
                case (int)MainWindow.LightEffect.eColorCycle: Canvas_ColorCycle.Visibility = Visibility.Visible; break;
                case (int)MainWindow.LightEffect.eWave: Canvas_Wave.Visibility = Visibility.Visible; break;
                case (int)MainWindow.LightEffect.eRipple: Canvas_Ripple.Visibility = Visibility.Visible; break;
                case (int)MainWindow.LightEffect.eReactive: Canvas_Reactive.Visibility = Visibility.Visible; break;
                case (int)MainWindow.LightEffect.eStarryNight: Canvas_StarryNight.Visibility = Visibility.Visible; break;
                case (int)MainWindow.LightEffect.eQuicksand: Canvas_Quicksand.Visibility = Visibility.Visible; break;
                case (int)MainWindow.LightEffect.eCurrent: Canvas_Current.Visibility = Visibility.Visible; break;
                case (int)MainWindow.LightEffect.eRainDrop: Canvas_RainDrop.Visibility = Visibility.Visible; break;
                // An id that matches no case ends here with every canvas already hidden.
                default:
                    break;
            }
        }

        /// <summary>
        /// Records, for the effect selected in lvEffect, which keys are checked and which effect
        /// each key carries, scanning every column below COL and rows 0 to 7. A checked, enabled
        /// key is marked true and given the effect id. An unchecked key is marked false and given
        /// 254, whether or not it is enabled. A key that is checked but disabled, or whose
        /// IsChecked is null, is left untouched, so values from an earlier call survive for it.
        /// </summary>
        private void SetEffectArray()
        {
            for (int m = 0; m < COL; m++)
            {
                for (int n = 0; n < 8; n++)
                {
                    // IsChecked is a bool?, so comparing with true excludes both false and null.
                    if (ckKey[m, n].IsChecked == true && ckKey[m, n].IsEnabled)
                    {
                        // lvEffect.SelectedIndex indexes the arrays directly; with no selection it
                        // is -1 and the array access throws.
                        m_bCheckedKey[lvEffect.SelectedIndex, m, n] = true;
                        // Either branch stores the selected effect's numeric id in the byte array.
                        // Convert.ToByte throws OverflowException for an id outside 0 to 255.
                        if (m_iEffectId[lvEffect.SelectedIndex] == (int)MainWindow.LightEffect.eStatic)
                            m_byteSelectEffectArray[m, n] = (int)MainWindow.LightEffect.eStatic;
                        else
                            m_byteSelectEffectArray[m, n] = Convert.ToByte(m_iEffectId[lvEffect.SelectedIndex]);
                        // Only Breathing, Wave, Ripple and Quicksand are also written into
                        // CheckArrary, at slot iKeyCheckCount of that key's iEffect array; other
                        // effects leave CheckArrary unchanged.
                        if (m_iEffectId[lvEffect.SelectedIndex] == (int)MainWindow.LightEffect.eBreathing ||
                            m_iEffectId[lvEffect.SelectedIndex] == (int)MainWindow.LightEffect.eWave ||
                            m_iEffectId[lvEffect.SelectedIndex] == (int)MainWindow.LightEffect.eRipple ||
                            m_iEffectId[lvEffect.SelectedIndex] == (int)MainWindow.LightEffect.eQuicksand)
                        {
                            CheckArrary[m, n].iEffect[iKeyCheckCount] = Convert.ToByte(m_iEffectId[lvEffect.SelectedIndex]);
                        }
                    }
                    else if (ckKey[m, n].IsChecked == false)
                    {
                        m_bCheckedKey[lvEffect.SelectedIndex, m, n] = false;
                        // 254 is the value this method writes for every unchecked key, enabled or
                        // not.
                        m_byteSelectEffectArray[m, n] = 254;
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing unless the effect selected in lvEffect is static. In that case it copies
        /// the selected entry's color into m_multiColor for each checked, enabled key and zeroes it
        /// for each unchecked, enabled key. Disabled keys keep their stored color. The three
        /// components come from iColor[0], [1] and [2] of m_settings at the selected index, each
        /// converted to a byte, so a component above 255 or below 0 throws OverflowException.
        /// </summary>
        private void GetMultiStaticParameters()
        {
            if (m_iEffectId[lvEffect.SelectedIndex] == (int)MainWindow.LightEffect.eStatic)
            {
                for (int m = 0; m < COL; m++)
                {
                    for (int n = 0; n < 8; n++)
                    {
                        if (ckKey[m, n].IsChecked == true && ckKey[m, n].IsEnabled)
                        {
                            // Every checked key reads the same three setting values, so all of
                            // them receive one shared color.
                            m_multiColor.byteColor[m, n, 0] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[0]);
                            m_multiColor.byteColor[m, n, 1] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[1]);
                            m_multiColor.byteColor[m, n, 2] = Convert.ToByte(m_settings[lvEffect.SelectedIndex].iColor[2]);
                        }
                        // A null IsChecked matches neither test, so such keys keep their color, as
                        // disabled keys do.
                        if (ckKey[m, n].IsChecked == false && ckKey[m, n].IsEnabled)
                        {
                            m_multiColor.byteColor[m, n, 0] = Convert.ToByte(0);
                            m_multiColor.byteColor[m, n, 1] = Convert.ToByte(0);
                            m_multiColor.byteColor[m, n, 2] = Convert.ToByte(0);
                        }
                    }
                }
            }
        }
    }
}
