/*
 * Places the 16 by 8 grid of key check boxes held in ckKey on a canvas for the 105 layout,
 * switches which effect parameter canvas is shown, and copies the check state of the keys into
 * per-effect arrays. Layout methods only set Canvas.Left, Canvas.Top, some widths and heights, and
 * Visibility. The state methods read and write arrays indexed by lvEffect.SelectedIndex, so the
 * selected list entry decides which stored effect is changed. Effect ids 0, 1, 2 and 4 are used in
 * the same way in ShowEffect, SetEffectArray and AddColorPicker, and id 3 has no case in any of
 * them.
 */
#pragma warning disable 1591

namespace PRIVALIO {
    using System;
    using System.Collections.Generic;
    using System.IO.Ports;
    using System.Linq;
    using System.Resources;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Channels;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Security.Cryptography;
    using System.Timers;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Forms;
    using System.Windows.Media;
    using System.Windows.Threading;
    using DataFormats = System.Windows.DataFormats;
    using DragDropEffects = System.Windows.DragDropEffects;
    using Window = System.Windows.Window;
    
    
    /// <summary>
    /// Customize_Effect
    /// </summary>
    public partial class Customize_Effect : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector {
        
        /// <summary>
        /// Lays out one horizontal row of keys at Y = 193 and makes each one visible. The first
        /// index of ckKey does not follow screen order here: for example, [3, 6] and [3, 7] sit
        /// between [0, 4] and [1, 4]. The grid position of each control is therefore fixed only by
        /// these calls. Other controls on this row keep whatever width they already had; only [10,
        /// 4] is resized.
        /// </summary>
        private void SetKeyCoordinates_Row5_105() {
            // This Y value is shared by every key in the row. ShowKeyPad_105 uses the same 193 for
            // its fourth row, so both groups line up.
            int iCoorY = 193;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[0, 4], 453);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[0, 4], iCoorY);
            this.ckKey[0, 4].Visibility = System.Windows.Visibility.Visible;
            // After the first key at 453 there is a 22 unit gap, and from here the keys step by 18
            // units (475, 493, … 655), which is their pitch.
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[3, 6], 475);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[3, 6], iCoorY);
            this.ckKey[3, 6].Visibility = System.Windows.Visibility.Visible;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[3, 7], 493);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[3, 7], iCoorY);
            this.ckKey[3, 7].Visibility = System.Windows.Visibility.Visible;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[1, 4], 511);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[1, 4], iCoorY);
            this.ckKey[1, 4].Visibility = System.Windows.Visibility.Visible;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[1, 5], 529);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[1, 5], iCoorY);
            this.ckKey[1, 5].Visibility = System.Windows.Visibility.Visible;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[2, 4], 547);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[2, 4], iCoorY);
            this.ckKey[2, 4].Visibility = System.Windows.Visibility.Visible;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[3, 4], 565);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[3, 4], iCoorY);
            this.ckKey[3, 4].Visibility = System.Windows.Visibility.Visible;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[4, 4], 583);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[4, 4], iCoorY);
            this.ckKey[4, 4].Visibility = System.Windows.Visibility.Visible;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[5, 4], 601);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[5, 4], iCoorY);
            this.ckKey[5, 4].Visibility = System.Windows.Visibility.Visible;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[6, 4], 619);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[6, 4], iCoorY);
            this.ckKey[6, 4].Visibility = System.Windows.Visibility.Visible;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[7, 4], 637);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[7, 4], iCoorY);
            this.ckKey[7, 4].Visibility = System.Windows.Visibility.Visible;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[8, 4], 655);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[8, 4], iCoorY);
            this.ckKey[8, 4].Visibility = System.Windows.Visibility.Visible;
            // The width is set before positioning, so a key at 673 with width 45 ends at 718. This
            // leaves space before [10, 7] at 747.
            this.ckKey[10, 4].Width = 45;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[10, 4], 673);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[10, 4], iCoorY);
            this.ckKey[10, 4].Visibility = System.Windows.Visibility.Visible;
            // [10, 7] sits at 747, the same X as [11, 5] in the next row, so the two stack in one
            // column.
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[10, 7], 747);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[10, 7], iCoorY);
            this.ckKey[10, 7].Visibility = System.Windows.Visibility.Visible;
        }
        
        /// <summary>
        /// Lays out the bottom row at Y = 212, which is 19 units below the row above, not 18.
        /// Unlike row 5, almost every key here gets an explicit width, so the gaps come from the X
        /// values and widths together. For example, [4, 6] spans 476 to 492 and [4, 7] starts at
        /// 499.
        /// </summary>
        private void SetKeyCoordinates_Row6_105() {
            int iCoorY = 212;
            // Widths are assigned on every call, so calling this again restores the row's sizes
            // even if other code resized these controls.
            this.ckKey[0, 5].Width = 18;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[0, 5], 453);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[0, 5], iCoorY);
            this.ckKey[0, 5].Visibility = System.Windows.Visibility.Visible;
            this.ckKey[4, 6].Width = 16;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[4, 6], 476);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[4, 6], iCoorY);
            this.ckKey[4, 6].Visibility = System.Windows.Visibility.Visible;
            this.ckKey[4, 7].Width = 16;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[4, 7], 499);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[4, 7], iCoorY);
            this.ckKey[4, 7].Visibility = System.Windows.Visibility.Visible;
            // This key spans 521 to 631 with width 110, which is most of the row. The next key
            // starts at 635, which leaves a 4 unit gap.
            this.ckKey[3, 5].Width = 110;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[3, 5], 521);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[3, 5], iCoorY);
            this.ckKey[3, 5].Visibility = System.Windows.Visibility.Visible;
            this.ckKey[7, 5].Width = 16;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[7, 5], 635);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[7, 5], iCoorY);
            this.ckKey[7, 5].Visibility = System.Windows.Visibility.Visible;
            this.ckKey[8, 5].Width = 16;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[8, 5], 658);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[8, 5], iCoorY);
            this.ckKey[8, 5].Visibility = System.Windows.Visibility.Visible;
            this.ckKey[9, 5].Width = 16;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[9, 5], 680);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[9, 5], iCoorY);
            this.ckKey[9, 5].Visibility = System.Windows.Visibility.Visible;
            this.ckKey[10, 5].Width = 15;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[10, 5], 703);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[10, 5], iCoorY);
            this.ckKey[10, 5].Visibility = System.Windows.Visibility.Visible;
            // [10, 6], [11, 5] and [11, 4] keep their existing widths. Their X values (728, 747,
            // 766) step by 19, so they are spaced more tightly than the 18 unit column pitch of
            // row 5.
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[10, 6], 728);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[10, 6], iCoorY);
            this.ckKey[10, 6].Visibility = System.Windows.Visibility.Visible;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[11, 5], 747);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[11, 5], iCoorY);
            this.ckKey[11, 5].Visibility = System.Windows.Visibility.Visible;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[11, 4], 766);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[11, 4], iCoorY);
            this.ckKey[11, 4].Visibility = System.Windows.Visibility.Visible;
        }
        
        /// <summary>
        /// Shows the block of keys in columns X = 787, 805, 823 and 841, in five rows from Y = 139
        /// to 212. HideKeyPad_105 sets exactly the same positions and sizes and differs only in
        /// Visibility. Any change to the geometry here must be mirrored there, or showing after
        /// hiding will move the keys.
        /// </summary>
        private void ShowKeyPad_105() {
            // The rows step 139, 157, 175 and 193 (18 apart) and then 212 (19 apart), which
            // matches the Y values of rows 5 and 6 so the block aligns with them.
            int iCoorY = 139;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[12, 4], 787);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[12, 4], iCoorY);
            this.ckKey[12, 4].Visibility = System.Windows.Visibility.Visible;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[13, 4], 805);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[13, 4], iCoorY);
            this.ckKey[13, 4].Visibility = System.Windows.Visibility.Visible;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[14, 4], 823);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[14, 4], iCoorY);
            this.ckKey[14, 4].Visibility = System.Windows.Visibility.Visible;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[15, 4], 841);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[15, 4], iCoorY);
            this.ckKey[15, 4].Visibility = System.Windows.Visibility.Visible;
            iCoorY = 157;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[12, 0], 787);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[12, 0], iCoorY);
            this.ckKey[12, 0].Visibility = System.Windows.Visibility.Visible;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[13, 0], 805);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[13, 0], iCoorY);
            this.ckKey[13, 0].Visibility = System.Windows.Visibility.Visible;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[14, 0], 823);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[14, 0], iCoorY);
            this.ckKey[14, 0].Visibility = System.Windows.Visibility.Visible;
            // Height 33 lets [15, 0], which starts at 157, reach down to 190. This is why the 175
            // row has no entry at X = 841.
            this.ckKey[15, 0].Height = 33;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[15, 0], 841);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[15, 0], iCoorY);
            this.ckKey[15, 0].Visibility = System.Windows.Visibility.Visible;
            iCoorY = 175;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[12, 1], 787);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[12, 1], iCoorY);
            this.ckKey[12, 1].Visibility = System.Windows.Visibility.Visible;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[13, 1], 805);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[13, 1], iCoorY);
            this.ckKey[13, 1].Visibility = System.Windows.Visibility.Visible;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[14, 1], 823);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[14, 1], iCoorY);
            this.ckKey[14, 1].Visibility = System.Windows.Visibility.Visible;
            iCoorY = 193;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[12, 2], 787);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[12, 2], iCoorY);
            this.ckKey[12, 2].Visibility = System.Windows.Visibility.Visible;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[13, 2], 805);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[13, 2], iCoorY);
            this.ckKey[13, 2].Visibility = System.Windows.Visibility.Visible;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[14, 2], 823);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[14, 2], iCoorY);
            this.ckKey[14, 2].Visibility = System.Windows.Visibility.Visible;
            // [15, 2] also gets height 33 and spans 193 to 226. This covers the 212 row, so that
            // row has no key at X = 841.
            this.ckKey[15, 2].Height = 33;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[15, 2], 841);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[15, 2], iCoorY);
            this.ckKey[15, 2].Visibility = System.Windows.Visibility.Visible;
            iCoorY = 212;
            // Width 33 lets [13, 3] at 787 span to 820, which takes the place of the 805 column in
            // this row. The next key therefore starts at 823.
            this.ckKey[13, 3].Width = 33;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[13, 3], 787);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[13, 3], iCoorY);
            this.ckKey[13, 3].Visibility = System.Windows.Visibility.Visible;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[14, 3], 823);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[14, 3], iCoorY);
            this.ckKey[14, 3].Visibility = System.Windows.Visibility.Visible;
        }
        
        /// <summary>
        /// Hides the same block that ShowKeyPad_105 shows, using Visibility.Hidden rather than
        /// Collapsed. It still writes every position, width and height, so the keys have the same
        /// layout whichever method ran last.
        /// </summary>
        private void HideKeyPad_105() {
            int iCoorY = 139;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[12, 4], 787);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[12, 4], iCoorY);
            this.ckKey[12, 4].Visibility = System.Windows.Visibility.Hidden;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[13, 4], 805);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[13, 4], iCoorY);
            this.ckKey[13, 4].Visibility = System.Windows.Visibility.Hidden;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[14, 4], 823);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[14, 4], iCoorY);
            this.ckKey[14, 4].Visibility = System.Windows.Visibility.Hidden;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[15, 4], 841);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[15, 4], iCoorY);
            this.ckKey[15, 4].Visibility = System.Windows.Visibility.Hidden;
            iCoorY = 157;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[12, 0], 787);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[12, 0], iCoorY);
            this.ckKey[12, 0].Visibility = System.Windows.Visibility.Hidden;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[13, 0], 805);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[13, 0], iCoorY);
            this.ckKey[13, 0].Visibility = System.Windows.Visibility.Hidden;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[14, 0], 823);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[14, 0], iCoorY);
            this.ckKey[14, 0].Visibility = System.Windows.Visibility.Hidden;
            // The size is reapplied even while hiding, so the hidden control keeps the 33 unit
            // height that ShowKeyPad_105 gives it.
            this.ckKey[15, 0].Height = 33;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[15, 0], 841);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[15, 0], iCoorY);
            this.ckKey[15, 0].Visibility = System.Windows.Visibility.Hidden;
            iCoorY = 175;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[12, 1], 787);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[12, 1], iCoorY);
            this.ckKey[12, 1].Visibility = System.Windows.Visibility.Hidden;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[13, 1], 805);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[13, 1], iCoorY);
            this.ckKey[13, 1].Visibility = System.Windows.Visibility.Hidden;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[14, 1], 823);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[14, 1], iCoorY);
            this.ckKey[14, 1].Visibility = System.Windows.Visibility.Hidden;
            iCoorY = 193;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[12, 2], 787);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[12, 2], iCoorY);
            this.ckKey[12, 2].Visibility = System.Windows.Visibility.Hidden;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[13, 2], 805);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[13, 2], iCoorY);
            this.ckKey[13, 2].Visibility = System.Windows.Visibility.Hidden;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[14, 2], 823);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[14, 2], iCoorY);
            this.ckKey[14, 2].Visibility = System.Windows.Visibility.Hidden;
            this.ckKey[15, 2].Height = 33;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[15, 2], 841);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[15, 2], iCoorY);
            this.ckKey[15, 2].Visibility = System.Windows.Visibility.Hidden;
            iCoorY = 212;
            this.ckKey[13, 3].Width = 33;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[13, 3], 787);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[13, 3], iCoorY);
            this.ckKey[13, 3].Visibility = System.Windows.Visibility.Hidden;
            System.Windows.Controls.Canvas.SetLeft(this.ckKey[14, 3], 823);
            System.Windows.Controls.Canvas.SetTop(this.ckKey[14, 3], iCoorY);
            this.ckKey[14, 3].Visibility = System.Windows.Visibility.Hidden;
        }
        
        /// <summary>
        /// Shows the parameter canvas that matches an effect id and hides the other three.
        /// </summary>
        private void ShowEffect(int iEffectId) {
            // All four canvases are hidden first, so at most one is visible when the method ends.
            // An id with no case, such as 3, leaves all four hidden.
            this.Canvas_Static.Visibility = System.Windows.Visibility.Hidden;
            this.Canvas_Breathing.Visibility = System.Windows.Visibility.Hidden;
            this.Canvas_ColorCycle.Visibility = System.Windows.Visibility.Hidden;
            this.Canvas_Wave.Visibility = System.Windows.Visibility.Hidden;
            // The ids map as follows: 0 shows Static, 1 Breathing, 2 ColorCycle and 4 Wave. This
            // is the same numbering that AddColorPicker assigns.
            switch (iEffectId) {
                case 0:
                    this.Canvas_Static.Visibility = System.Windows.Visibility.Visible;
                    break;
                case 1:
                    this.Canvas_Breathing.Visibility = System.Windows.Visibility.Visible;
                    break;
                case 2:
                    this.Canvas_ColorCycle.Visibility = System.Windows.Visibility.Visible;
                    break;
                case 4:
                    this.Canvas_Wave.Visibility = System.Windows.Visibility.Visible;
                    break;
            }
        }
        
        /// <summary>
        /// Walks all 16 by 8 key controls and records, for the effect selected in lvEffect, which
        /// keys are checked. It also records the byte effect code for each key. The loop bounds
        /// must match the dimensions of ckKey, m_byteSelectEffectArray and CheckArrary, or an index
        /// will fall outside an array.
        /// </summary>
        private void SetEffectArray() {
            for (int iRow = 0; (iRow < 16); iRow = (iRow + 1)) {
                for (int iCol = 0; (iCol < 8); iCol = (iCol + 1)) {
                    System.Nullable<bool> isChecked =  this.ckKey[iRow, iCol].IsChecked ;
                    // This test is equivalent to IsChecked == true. A key that is checked but
                    // disabled fails it and goes to the else branch, where it is also skipped, so
                    // its stored entries stay unchanged.
                    if ((isChecked.GetValueOrDefault() == true) && isChecked.HasValue && this.ckKey[iRow, iCol].IsEnabled) {
                        this.m_bCheckedKey[this.lvEffect.SelectedIndex, iRow, iCol] = true;
                        // For id 0 the code is 0; otherwise it is the id itself, so the code for a
                        // key matches ShowEffect's numbering. For example, a Wave entry stores 4.
                        // Convert.ToByte throws an OverflowException for ids outside 0 to 255.
                        if ((this.m_iEffectId[this.lvEffect.SelectedIndex] == 0)) {
                            this.m_byteSelectEffectArray[iRow, iCol] = 0;
                        }
                        else {
                            this.m_byteSelectEffectArray[iRow, iCol] = Convert.ToByte(this.m_iEffectId[this.lvEffect.SelectedIndex]);
                        }
                        // Only Breathing (1) and Wave (4) also write into CheckArrary. They write
                        // at slot iKeyCheckCount, which this method reads but does not change, so
                        // the caller controls which slot is filled.
                        if ((this.m_iEffectId[this.lvEffect.SelectedIndex] == 1) 
                                    || (this.m_iEffectId[this.lvEffect.SelectedIndex] == 4)) {
                            this.CheckArrary[iRow, iCol].iEffect[this.iKeyCheckCount] = Convert.ToByte(this.m_iEffectId[this.lvEffect.SelectedIndex]);
                        }
                    }
                    else {
                        // IsChecked is read again so the explicit false test below can tell a
                        // cleared box apart from one left null.
                        isChecked =  this.ckKey[iRow, iCol].IsChecked ;
                        // Only an explicit false clears the key, and this happens even if the
                        // control is disabled. The code 254 then marks the key as having no
                        // effect. A null (indeterminate) state changes nothing.
                        if ((isChecked.GetValueOrDefault() == false) && isChecked.HasValue) {
                            this.m_bCheckedKey[this.lvEffect.SelectedIndex, iRow, iCol] = false;
                            this.m_byteSelectEffectArray[iRow, iCol] = 254;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Builds per-key RGB colours for the Static effect. Each enabled, checked key gets the
        /// three colour channels from the settings of the selected entry, and each enabled,
        /// unchecked key is set to 0, 0, 0.
        /// </summary>
        private void GetMultiStaticParameters() {
            // For any other effect id the method returns without touching m_multiColor, so earlier
            // colours stay in place.
            if ((this.m_iEffectId[this.lvEffect.SelectedIndex] == 0)) {
                for (int iRow = 0; (iRow < 16); iRow = (iRow + 1)) {
                    for (int iCol = 0; (iCol < 8); iCol = (iCol + 1)) {
                        System.Nullable<bool> isChecked =  this.ckKey[iRow, iCol].IsChecked ;
                        // Each of the three channels is converted with Convert.ToByte, which
                        // throws if a stored channel is outside 0 to 255. For example, iColor
                        // values 255, 128 and 0 are stored as bytes 255, 128 and 0 for this key.
                        if ((isChecked.GetValueOrDefault() == true) && isChecked.HasValue && this.ckKey[iRow, iCol].IsEnabled) {
                            this.m_multiColor.byteColor[iRow, iCol, 0] = Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].iColor[0]);
                            this.m_multiColor.byteColor[iRow, iCol, 1] = Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].iColor[1]);
                            this.m_multiColor.byteColor[iRow, iCol, 2] = Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].iColor[2]);
                        }
                        // The state is read a second time. The two tests below cannot both be
                        // true, so a key is either coloured or zeroed, never both.
                        isChecked =  this.ckKey[iRow, iCol].IsChecked ;
                        // Disabled keys and keys in the null (indeterminate) state match neither
                        // test and keep their previous colour.
                        if ((isChecked.GetValueOrDefault() == false) && isChecked.HasValue 
                                    && this.ckKey[iRow, iCol].IsEnabled) {
                            this.m_multiColor.byteColor[iRow, iCol, 0] = 0;
                            this.m_multiColor.byteColor[iRow, iCol, 1] = 0;
                            this.m_multiColor.byteColor[iRow, iCol, 2] = 0;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Binds the four colour controls of the chosen effect type to the entry at
        /// iSelectedLvEffect. The four lists m_colorPicker, m_colorR, m_colorG and m_colorB are
        /// always updated together, so one index refers to the same effect entry in each list.
        /// </summary>
        private void AddColorPicker(System.Windows.Controls.ListView listView, int iSelectedLvEffect) {
            int _iEnumEffectType = -1;
            // The type is found by checking whether the text of the selected value contains the
            // localized effect name. Names are tried in the order Static, Breathing, Color Cycle,
            // Wave, and the first match wins. If none matches, the type stays -1 and the switch
            // below changes nothing. ToString is called on SelectedValue, so a null selection
            // throws here.
            if (this.lvAddEffect.SelectedValue.ToString().Contains(PRIVALIO.MultiLang.getInstance().getLanguageString(PRIVALIO.MainPage.getInstance().m_iLanguageCode, "Static"))) {
                _iEnumEffectType = 0;
            }
            else {
                if (this.lvAddEffect.SelectedValue.ToString().Contains(PRIVALIO.MultiLang.getInstance().getLanguageString(PRIVALIO.MainPage.getInstance().m_iLanguageCode, "Breathing"))) {
                    _iEnumEffectType = 1;
                }
                else {
                    if (this.lvAddEffect.SelectedValue.ToString().Contains(PRIVALIO.MultiLang.getInstance().getLanguageString(PRIVALIO.MainPage.getInstance().m_iLanguageCode, "Color Cycle"))) {
                        _iEnumEffectType = 2;
                    }
                    else {
                        if (this.lvAddEffect.SelectedValue.ToString().Contains(PRIVALIO.MultiLang.getInstance().getLanguageString(PRIVALIO.MainPage.getInstance().m_iLanguageCode, "Wave"))) {
                            _iEnumEffectType = 4;
                        }
                    }
                }
            }
            // Each case stores references to the same named controls, so every entry of one type
            // refers to the same instances rather than to separate controls.
            switch (_iEnumEffectType) {
                case 0:
                    // When m_bDotSetEffect is true, the controls are appended, which grows the
                    // four lists by one. Otherwise the existing slot at iSelectedLvEffect is
                    // replaced, so that index must already exist in all four lists.
                    if (this.m_bDotSetEffect) {
                        this.m_colorPicker.Add(this.ucColorPicker_Static);
                        this.m_colorR.Add(this.ucColorR_Static);
                        this.m_colorG.Add(this.ucColorG_Static);
                        this.m_colorB.Add(this.ucColorB_Static);
                    }
                    else {
                        this.m_colorPicker[iSelectedLvEffect] = this.ucColorPicker_Static;
                        this.m_colorR[iSelectedLvEffect] = this.ucColorR_Static;
                        this.m_colorG[iSelectedLvEffect] = this.ucColorG_Static;
                        this.m_colorB[iSelectedLvEffect] = this.ucColorB_Static;
                    }
                    break;
                case 1:
                    if (this.m_bDotSetEffect) {
                        this.m_colorPicker.Add(this.ucColorPicker_Breathing);
                        this.m_colorR.Add(this.ucColorR_Breathing);
                        this.m_colorG.Add(this.ucColorG_Breathing);
                        this.m_colorB.Add(this.ucColorB_Breathing);
                    }
                    else {
                        this.m_colorPicker[iSelectedLvEffect] = this.ucColorPicker_Breathing;
                        this.m_colorR[iSelectedLvEffect] = this.ucColorR_Breathing;
                        this.m_colorG[iSelectedLvEffect] = this.ucColorG_Breathing;
                        this.m_colorB[iSelectedLvEffect] = this.ucColorB_Breathing;
                    }
                    break;
                case 2:
                    if (this.m_bDotSetEffect) {
                        this.m_colorPicker.Add(this.ucColorPicker_ColorCycle);
                        this.m_colorR.Add(this.ucColorR_ColorCycle);
                        this.m_colorG.Add(this.ucColorG_ColorCycle);
                        this.m_colorB.Add(this.ucColorB_ColorCycle);
                    }
                    else {
                        this.m_colorPicker[iSelectedLvEffect] = this.ucColorPicker_ColorCycle;
                        this.m_colorR[iSelectedLvEffect] = this.ucColorR_ColorCycle;
                        this.m_colorG[iSelectedLvEffect] = this.ucColorG_ColorCycle;
                        this.m_colorB[iSelectedLvEffect] = this.ucColorB_ColorCycle;
                    }
                    break;
                case 4:
                    if (this.m_bDotSetEffect) {
                        this.m_colorPicker.Add(this.ucColorPicker_Wave);
                        this.m_colorR.Add(this.ucColorR_Wave);
                        this.m_colorG.Add(this.ucColorG_Wave);
                        this.m_colorB.Add(this.ucColorB_Wave);
                    }
                    else {
                        this.m_colorPicker[iSelectedLvEffect] = this.ucColorPicker_Wave;
                        this.m_colorR[iSelectedLvEffect] = this.ucColorR_Wave;
                        this.m_colorG[iSelectedLvEffect] = this.ucColorG_Wave;
                        this.m_colorB[iSelectedLvEffect] = this.ucColorB_Wave;
                    }
                    break;
            }
        }
    }
}
