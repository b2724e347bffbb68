/*
 * Lays out the key controls of the on-screen keyboard picture for this layout, one method per
 * physical row, by giving each control a fixed Canvas left and top in device-independent units and
 * making it visible. Each method uses one top value for its whole row: 91, 130, 158, 186, 214 and
 * 242. The controls live in the shared two-dimensional ckKey array, and its indices do not follow
 * the on-screen order, so a key is found by its comment rather than by its index. No cell of ckKey
 * is placed by two of these methods, so they can run in any order. Width, Height and Style changes
 * made here stay on the shared controls after a method returns, and nothing here ever hides a key.
 */
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Interop;
using System.Windows.Resources;
using System.Management;

namespace X801
{
    /// <summary>
    /// Customize_Effect.xaml 的交互逻辑
    /// </summary>
    public partial class Customize_Effect : UserControl
    {

        /// <summary>
        /// Places the top row: Esc, F1 to F10, print screen and scroll lock, plus three controls in
        /// column 11 that get a position but no Visibility change.
        /// </summary>
        private void SetKeyCoordinates_Row1_JP()
        {
            // All keys in this row share this top, 39 units above row 2 at 130; every later row is
            // 28 units below the one before.
            int iTop = 91;
            {//Esc 
                // Only Esc gets an explicit width in this row, so the F-keys keep whatever width
                // the controls already had.
                ckKey[0, 0].Width = 20;
                Canvas.SetLeft(ckKey[0, 0], 419);
                Canvas.SetTop(ckKey[0, 0], iTop);
                ckKey[0, 0].Visibility = Visibility.Visible;
            }
            {//F1
                // Keys inside a group step about 31 units apart (481, 512, 544, 575); the left
                // values are rounded by hand, so steps of 32 also appear.
                Canvas.SetLeft(ckKey[1, 0], 481);
                Canvas.SetTop(ckKey[1, 0], iTop);
                ckKey[1, 0].Visibility = Visibility.Visible;
            }
            {//F2
                Canvas.SetLeft(ckKey[2, 0], 512);
                Canvas.SetTop(ckKey[2, 0], iTop);
                ckKey[2, 0].Visibility = Visibility.Visible;
            }
            {//F3
                Canvas.SetLeft(ckKey[3, 0], 544);
                Canvas.SetTop(ckKey[3, 0], iTop);
                ckKey[3, 0].Visibility = Visibility.Visible;
            }
            {//F4
                Canvas.SetLeft(ckKey[4, 0], 575);
                Canvas.SetTop(ckKey[4, 0], iTop);
                ckKey[4, 0].Visibility = Visibility.Visible;
            }
            {//F5
                // The jump from F4 at 575 to F5 at 621 is 46 units, which leaves the gap between
                // the F-key groups; F9 at 761 follows F8 at 715 the same way.
                Canvas.SetLeft(ckKey[5, 0], 621);
                Canvas.SetTop(ckKey[5, 0], iTop);
                ckKey[5, 0].Visibility = Visibility.Visible;
            }
            {//F6
                Canvas.SetLeft(ckKey[6, 0], 653);
                Canvas.SetTop(ckKey[6, 0], iTop);
                ckKey[6, 0].Visibility = Visibility.Visible;
            }
            {//F7
                Canvas.SetLeft(ckKey[7, 0], 684);
                Canvas.SetTop(ckKey[7, 0], iTop);
                ckKey[7, 0].Visibility = Visibility.Visible;
            }
            {//F8
                Canvas.SetLeft(ckKey[8, 0], 715);
                Canvas.SetTop(ckKey[8, 0], iTop);
                ckKey[8, 0].Visibility = Visibility.Visible;
            }
            {//F9
                Canvas.SetLeft(ckKey[9, 0], 761);
                Canvas.SetTop(ckKey[9, 0], iTop);
                ckKey[9, 0].Visibility = Visibility.Visible;
            }
            {//F10
                Canvas.SetLeft(ckKey[10, 0], 793);
                Canvas.SetTop(ckKey[10, 0], iTop);
                ckKey[10, 0].Visibility = Visibility.Visible;
            }
            {//print screen
                // Print screen and scroll lock come from row indices 6 and 7 of ckKey, not from
                // row 0 like the F-keys beside them, so the array does not mirror the picture.
                Canvas.SetLeft(ckKey[5, 6], 824);
                Canvas.SetTop(ckKey[5, 6], iTop);
                ckKey[5, 6].Visibility = Visibility.Visible;
            }
            {//scroll lock
                Canvas.SetLeft(ckKey[5, 7], 856);
                Canvas.SetTop(ckKey[5, 7], iTop);
                ckKey[5, 7].Visibility = Visibility.Visible;
            }
            {
                // These three column-11 controls are moved onto this row but their Visibility is
                // left as it was, so whether they show depends on code outside this method.
                Canvas.SetLeft(ckKey[11, 0], 776);
                Canvas.SetTop(ckKey[11, 0], iTop);
            }
            {
                Canvas.SetLeft(ckKey[11, 1], 802);
                Canvas.SetTop(ckKey[11, 1], iTop);
            }
            {
                Canvas.SetLeft(ckKey[11, 2], 827);
                Canvas.SetTop(ckKey[11, 2], iTop);
            }
        }

        /// <summary>
        /// Places the number row, then insert, Home and PageUp, then NumLock and Num/ at the start
        /// of the keypad.
        /// </summary>
        private void SetKeyCoordinates_Row2_JP()
        {
            // Row 2 sits 39 units below row 1 (91 to 130), a wider step than the 28 used between
            // all later rows.
            int iTop = 130;
            {//`
                Canvas.SetLeft(ckKey[0, 1], 419);
                Canvas.SetTop(ckKey[0, 1], iTop);
                ckKey[0, 1].Visibility = Visibility.Visible;
            }
            {//1
                // The digits 1 and 2 come from column 0, rows 6 and 7, while 3 to = run through
                // row 1 of columns 1 to 10, so a key's index cannot be worked out from its
                // position.
                Canvas.SetLeft(ckKey[0, 6], 450);
                Canvas.SetTop(ckKey[0, 6], iTop);
                ckKey[0, 6].Visibility = Visibility.Visible;
            }
            {//2
                Canvas.SetLeft(ckKey[0, 7], 481);
                Canvas.SetTop(ckKey[0, 7], iTop);
                ckKey[0, 7].Visibility = Visibility.Visible;
            }
            {//3
                Canvas.SetLeft(ckKey[1, 1], 512);
                Canvas.SetTop(ckKey[1, 1], iTop);
                ckKey[1, 1].Visibility = Visibility.Visible;
            }
            {//4
                Canvas.SetLeft(ckKey[2, 1], 544);
                Canvas.SetTop(ckKey[2, 1], iTop);
                ckKey[2, 1].Visibility = Visibility.Visible;
            }
            {//5
                Canvas.SetLeft(ckKey[3, 1], 575);
                Canvas.SetTop(ckKey[3, 1], iTop);
                ckKey[3, 1].Visibility = Visibility.Visible;
            }
            {//6
                Canvas.SetLeft(ckKey[4, 1], 606);
                Canvas.SetTop(ckKey[4, 1], iTop);
                ckKey[4, 1].Visibility = Visibility.Visible;
            }
            {//7
                Canvas.SetLeft(ckKey[5, 1], 637);
                Canvas.SetTop(ckKey[5, 1], iTop);
                ckKey[5, 1].Visibility = Visibility.Visible;
            }
            {//8
                Canvas.SetLeft(ckKey[6, 1], 668);
                Canvas.SetTop(ckKey[6, 1], iTop);
                ckKey[6, 1].Visibility = Visibility.Visible;
            }
            {//9
                Canvas.SetLeft(ckKey[7, 1], 700);
                Canvas.SetTop(ckKey[7, 1], iTop);
                ckKey[7, 1].Visibility = Visibility.Visible;
            }
            {//0
                Canvas.SetLeft(ckKey[8, 1], 730);
                Canvas.SetTop(ckKey[8, 1], iTop);
                ckKey[8, 1].Visibility = Visibility.Visible;
            }
            {//-
                Canvas.SetLeft(ckKey[9, 1], 761);
                Canvas.SetTop(ckKey[9, 1], iTop);
                ckKey[9, 1].Visibility = Visibility.Visible;
            }
            {//=
                Canvas.SetLeft(ckKey[10, 1], 793);
                Canvas.SetTop(ckKey[10, 1], iTop);
                ckKey[10, 1].Visibility = Visibility.Visible;
            }
            {//insert
                // Insert at 824 and Home at 855 sit in the same columns as print screen and scroll
                // lock above them.
                Canvas.SetLeft(ckKey[6, 6], 824);
                Canvas.SetTop(ckKey[6, 6], iTop);
                ckKey[6, 6].Visibility = Visibility.Visible;
            }
            {//Home
                Canvas.SetLeft(ckKey[6, 7], 855);
                Canvas.SetTop(ckKey[6, 7], iTop);
                ckKey[6, 7].Visibility = Visibility.Visible;
            }
            {//PageUp
                // PageUp, Delete, Left and their neighbours share the columns 898, 929 and 960
                // across rows 2 to 6, which lines the navigation keys and arrows up under each
                // other.
                Canvas.SetLeft(ckKey[8, 6], 898);
                Canvas.SetTop(ckKey[8, 6], iTop);
                ckKey[8, 6].Visibility = Visibility.Visible;
            }
            {//NumLock
                Canvas.SetLeft(ckKey[9, 6], 929);
                Canvas.SetTop(ckKey[9, 6], iTop);
                ckKey[9, 6].Visibility = Visibility.Visible;
            }
            {//Num/
                Canvas.SetLeft(ckKey[11, 6], 960);
                Canvas.SetTop(ckKey[11, 6], iTop);
                ckKey[11, 6].Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Places Tab, the Q row of letters, the tall Enter key, Delete, End and Num*.
        /// </summary>
        private void SetKeyCoordinates_Row3_JP()
        {
            int iTop = 158;
            {//Tab
                // Tab is set 32 wide from the same left edge of 419 as every row, so it ends at
                // 451.
                ckKey[0,2].Width = 32;
                Canvas.SetLeft(ckKey[0, 2], 419);
                Canvas.SetTop(ckKey[0, 2], iTop);
                ckKey[0, 2].Visibility = Visibility.Visible;
            }
            {//Q
                // Q starts at 466, 15 units after Tab ends at 451; the wide keys at the start of
                // rows 3 to 6 are each followed by a gap of about 14 to 15 units.
                Canvas.SetLeft(ckKey[1, 6], 466);
                Canvas.SetTop(ckKey[1, 6], iTop);
                ckKey[1, 6].Visibility = Visibility.Visible;
            }
            {//W
                Canvas.SetLeft(ckKey[1, 7], 497);
                Canvas.SetTop(ckKey[1, 7], iTop);
                ckKey[1, 7].Visibility = Visibility.Visible;
            }
            {//E
                Canvas.SetLeft(ckKey[1, 2], 528);
                Canvas.SetTop(ckKey[1, 2], iTop);
                ckKey[1, 2].Visibility = Visibility.Visible;
            }
            {//R
                Canvas.SetLeft(ckKey[2, 2], 559);
                Canvas.SetTop(ckKey[2, 2], iTop);
                ckKey[2, 2].Visibility = Visibility.Visible;
            }
            {//T
                Canvas.SetLeft(ckKey[3, 2], 590);
                Canvas.SetTop(ckKey[3, 2], iTop);
                ckKey[3, 2].Visibility = Visibility.Visible;
            }
            {//Y
                Canvas.SetLeft(ckKey[4, 2], 621);
                Canvas.SetTop(ckKey[4, 2], iTop);
                ckKey[4, 2].Visibility = Visibility.Visible;
            }
            {//U
                Canvas.SetLeft(ckKey[5, 2], 653);
                Canvas.SetTop(ckKey[5, 2], iTop);
                ckKey[5, 2].Visibility = Visibility.Visible;
            }
            {//I
                Canvas.SetLeft(ckKey[6, 2], 684);
                Canvas.SetTop(ckKey[6, 2], iTop);
                ckKey[6, 2].Visibility = Visibility.Visible;
            }
            {//O
                Canvas.SetLeft(ckKey[7, 2], 714);
                Canvas.SetTop(ckKey[7, 2], iTop);
                ckKey[7, 2].Visibility = Visibility.Visible;
            }
            {//P
                Canvas.SetLeft(ckKey[8, 2], 746);
                Canvas.SetTop(ckKey[8, 2], iTop);
                ckKey[8, 2].Visibility = Visibility.Visible;
            }
            {//[
                Canvas.SetLeft(ckKey[9, 2], 777);
                Canvas.SetTop(ckKey[9, 2], iTop);
                ckKey[9, 2].Visibility = Visibility.Visible;
            }
            {//]
                Canvas.SetLeft(ckKey[10, 2], 808);
                Canvas.SetTop(ckKey[10, 2], iTop);
                ckKey[10, 2].Visibility = Visibility.Visible;
            }
            {//Enter
                // Height 44 is more than the 28-unit step between row tops, so Enter reaches from
                // 158 down to 202, past the top of row 4 at 186; row 4 places nothing at or beyond
                // left 839, which leaves that space for it.
                ckKey[7, 7].Width = 32;
                ckKey[7, 7].Height = 44;
                // FindResource throws when no resource with this key is found from this control,
                // so the style must be defined in scope before this method runs; the new style
                // stays on this control afterwards.
                ckKey[7, 7].Style = (Style)FindResource("CheckBoxStyle_14x17_Custom_Rectangle_105Key_Enter");
                Canvas.SetLeft(ckKey[7, 7], 839);
                Canvas.SetTop(ckKey[7, 7], iTop);
                ckKey[7, 7].Visibility = Visibility.Visible;
            }
            {//Delete
                // Delete and End sit at 898 and 929, under PageUp and NumLock in row 2.
                Canvas.SetLeft(ckKey[8, 7], 898);
                Canvas.SetTop(ckKey[8, 7], iTop);
                ckKey[8, 7].Visibility = Visibility.Visible;
            }
            {//End
                Canvas.SetLeft(ckKey[9, 7], 929);
                Canvas.SetTop(ckKey[9, 7], iTop);
                ckKey[9, 7].Visibility = Visibility.Visible;
            }
            {//Num*
                Canvas.SetLeft(ckKey[11, 7], 960);
                Canvas.SetTop(ckKey[11, 7], iTop);
                ckKey[11, 7].Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Places CapsLock and the home row of letters, ending at left 816; it places nothing in
        /// the navigation or keypad columns.
        /// </summary>
        private void SetKeyCoordinates_Row4_JP()
        {
            int iTop = 186;
            {//CapsLock
                // CapsLock is 40 wide, so it ends at 459 and the next key starts 15 units later at
                // 474.
                ckKey[0, 3].Width = 40;
                Canvas.SetLeft(ckKey[0, 3], 419);
                Canvas.SetTop(ckKey[0, 3], iTop);
                ckKey[0, 3].Visibility = Visibility.Visible;
            }
            {
                // This control, between CapsLock and S, is the first letter of the row.
                Canvas.SetLeft(ckKey[2, 6], 474);
                Canvas.SetTop(ckKey[2, 6], iTop);
                ckKey[2, 6].Visibility = Visibility.Visible;
            }
            {//S
                Canvas.SetLeft(ckKey[2, 7], 505);
                Canvas.SetTop(ckKey[2, 7], iTop);
                ckKey[2, 7].Visibility = Visibility.Visible;
            }
            {//D
                Canvas.SetLeft(ckKey[1, 3], 535);
                Canvas.SetTop(ckKey[1, 3], iTop);
                ckKey[1, 3].Visibility = Visibility.Visible;
            }
            {//F
                Canvas.SetLeft(ckKey[2, 3], 567);
                Canvas.SetTop(ckKey[2, 3], iTop);
                ckKey[2, 3].Visibility = Visibility.Visible;
            }
            {//G
                Canvas.SetLeft(ckKey[3, 3], 598);
                Canvas.SetTop(ckKey[3, 3], iTop);
                ckKey[3, 3].Visibility = Visibility.Visible;
            }
            {//H
                Canvas.SetLeft(ckKey[4, 3], 629);
                Canvas.SetTop(ckKey[4, 3], iTop);
                ckKey[4, 3].Visibility = Visibility.Visible;
            }
            {//J
                Canvas.SetLeft(ckKey[5, 3], 660);
                Canvas.SetTop(ckKey[5, 3], iTop);
                ckKey[5, 3].Visibility = Visibility.Visible;
            }
            {//K
                Canvas.SetLeft(ckKey[6, 3], 691);
                Canvas.SetTop(ckKey[6, 3], iTop);
                ckKey[6, 3].Visibility = Visibility.Visible;
            }
            {//L
                Canvas.SetLeft(ckKey[7, 3], 723);
                Canvas.SetTop(ckKey[7, 3], iTop);
                ckKey[7, 3].Visibility = Visibility.Visible;
            }
            {//;
                Canvas.SetLeft(ckKey[8, 3], 754);
                Canvas.SetTop(ckKey[8, 3], iTop);
                ckKey[8, 3].Visibility = Visibility.Visible;
            }
            {//'
                Canvas.SetLeft(ckKey[9, 3], 785);
                Canvas.SetTop(ckKey[9, 3], iTop);
                ckKey[9, 3].Visibility = Visibility.Visible;
            }
            {//#
                // This last key ends the row at 816, which keeps it clear of the Enter key at 839
                // that hangs down from row 3.
                Canvas.SetLeft(ckKey[10, 3], 816);
                Canvas.SetTop(ckKey[10, 3], iTop);
                ckKey[10, 3].Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Places the two Shift keys, the Z row of letters and the Up arrow.
        /// </summary>
        private void SetKeyCoordinates_Row5_JP()
        {
            int iTop = 214;
            {//LShift
                // Left Shift is 56 wide, from 419 to 475, and Z begins 14 units later at 489.
                ckKey[0, 4].Width = 56;
                Canvas.SetLeft(ckKey[0, 4], 419);
                Canvas.SetTop(ckKey[0, 4], iTop);
                ckKey[0, 4].Visibility = Visibility.Visible;
            }
            {//Z
                // Z comes from ckKey[3, 7] while X and C come from row 4 and row 5 of column 1, so
                // the letters of this row are spread over several array rows.
                Canvas.SetLeft(ckKey[3, 7], 489);
                Canvas.SetTop(ckKey[3, 7], iTop);
                ckKey[3, 7].Visibility = Visibility.Visible;
            }
            {//X
                Canvas.SetLeft(ckKey[1, 4], 520);
                Canvas.SetTop(ckKey[1, 4], iTop);
                ckKey[1, 4].Visibility = Visibility.Visible;
            }
            {//C
                Canvas.SetLeft(ckKey[1, 5], 551);
                Canvas.SetTop(ckKey[1, 5], iTop);
                ckKey[1, 5].Visibility = Visibility.Visible;
            }
            {//V
                Canvas.SetLeft(ckKey[2, 4], 582);
                Canvas.SetTop(ckKey[2, 4], iTop);
                ckKey[2, 4].Visibility = Visibility.Visible;
            }
            {//B
                Canvas.SetLeft(ckKey[3, 4], 614);
                Canvas.SetTop(ckKey[3, 4], iTop);
                ckKey[3, 4].Visibility = Visibility.Visible;
            }
            {//N
                Canvas.SetLeft(ckKey[4, 4], 645);
                Canvas.SetTop(ckKey[4, 4], iTop);
                ckKey[4, 4].Visibility = Visibility.Visible;
            }
            {//M
                Canvas.SetLeft(ckKey[5, 4], 676);
                Canvas.SetTop(ckKey[5, 4], iTop);
                ckKey[5, 4].Visibility = Visibility.Visible;
            }
            {//,
                Canvas.SetLeft(ckKey[6, 4], 707);
                Canvas.SetTop(ckKey[6, 4], iTop);
                ckKey[6, 4].Visibility = Visibility.Visible;
            }
            {//.
                Canvas.SetLeft(ckKey[7, 4], 738);
                Canvas.SetTop(ckKey[7, 4], iTop);
                ckKey[7, 4].Visibility = Visibility.Visible;
            }
            {///
                Canvas.SetLeft(ckKey[8, 4], 769);
                Canvas.SetTop(ckKey[8, 4], iTop);
                ckKey[8, 4].Visibility = Visibility.Visible;
            }
            {//\
                Canvas.SetLeft(ckKey[9, 4], 800);
                Canvas.SetTop(ckKey[9, 4], iTop);
                ckKey[9, 4].Visibility = Visibility.Visible;
            }
            {//RShift
                // Right Shift is 41 wide, starting at 831 and ending at 872, before the navigation
                // columns that begin at 898.
                ckKey[10, 4].Width = 41;
                Canvas.SetLeft(ckKey[10, 4], 831);
                Canvas.SetTop(ckKey[10, 4], iTop);
                ckKey[10, 4].Visibility = Visibility.Visible;
            }
            {//Up
                // Up is in the middle navigation column at 929, above Down in row 6 and under End
                // in row 3.
                Canvas.SetLeft(ckKey[10, 7], 929);
                Canvas.SetTop(ckKey[10, 7], iTop);
                ckKey[10, 7].Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Places the bottom row: left Ctrl, Windows, the two Alt keys, Space, Menu, FN, right Ctrl
        /// and the Left, Down and Right arrows.
        /// </summary>
        private void SetKeyCoordinates_Row6_105()
        {
            int iTop = 242;
            {//LCtrl
                // Left Ctrl shares Left Shift's width of 56, so Windows at 489 lines up under Z.
                ckKey[0, 5].Width = 56;
                Canvas.SetLeft(ckKey[0, 5], 419);
                Canvas.SetTop(ckKey[0, 5], iTop);
                ckKey[0, 5].Visibility = Visibility.Visible;
            }
            {//Windows
                Canvas.SetLeft(ckKey[4, 6], 489);
                Canvas.SetTop(ckKey[4, 6], iTop);
                ckKey[4, 6].Visibility = Visibility.Visible;
            }
            {//Alt menu
                // This row sets width 25 on most of its narrow keys; Windows and the arrow keys
                // are not resized here and keep the width they had.
                ckKey[4, 7].Width = 25;
                Canvas.SetLeft(ckKey[4, 7], 520);
                Canvas.SetTop(ckKey[4, 7], iTop);
                ckKey[4, 7].Visibility = Visibility.Visible;
            }
            {//Space
                // Space is 157 wide, from 559 to 716; the key before it ends at 520 + 25 = 545, a
                // 14-unit gap, and Alt follows at 730, another 14.
                ckKey[3, 5].Width = 157;
                Canvas.SetLeft(ckKey[3, 5], 559);
                Canvas.SetTop(ckKey[3, 5], iTop);
                ckKey[3, 5].Visibility = Visibility.Visible;
            }
            {//Alt
                // Alt ends at 755 and Menu starts at 769, keeping the same 14-unit spacing between
                // the narrow keys on this row.
                ckKey[7, 5].Width = 25;
                Canvas.SetLeft(ckKey[7, 5], 730);
                Canvas.SetTop(ckKey[7, 5], iTop);
                ckKey[7, 5].Visibility = Visibility.Visible;
            }
            {//Menu
                ckKey[8, 5].Width = 25;
                Canvas.SetLeft(ckKey[8, 5], 769);
                Canvas.SetTop(ckKey[8, 5], iTop);
                ckKey[8, 5].Visibility = Visibility.Visible;
            }
            {//FN
                // FN runs from 808 to 833 and right Ctrl starts at 846, a 13-unit gap.
                ckKey[9, 5].Width = 25;
                Canvas.SetLeft(ckKey[9, 5], 808);
                Canvas.SetTop(ckKey[9, 5], iTop);
                ckKey[9, 5].Visibility = Visibility.Visible;
            }
            {//Ctrl
                ckKey[10, 5].Width = 25;
                Canvas.SetLeft(ckKey[10, 5], 846);
                Canvas.SetTop(ckKey[10, 5], iTop);
                ckKey[10, 5].Visibility = Visibility.Visible;
            }
            {//Left
                // The arrow keys use the same three columns as the navigation keys above them:
                // Left 898, Down 929 and Right 960, with Up from row 5 sitting above Down.
                Canvas.SetLeft(ckKey[10, 6], 898);
                Canvas.SetTop(ckKey[10, 6], iTop);
                ckKey[10, 6].Visibility = Visibility.Visible;
            }
            {//Down
                Canvas.SetLeft(ckKey[11, 5], 929);
                Canvas.SetTop(ckKey[11, 5], iTop);
                ckKey[11, 5].Visibility = Visibility.Visible;
            }
            {//Right
                Canvas.SetLeft(ckKey[11, 4], 960);
                Canvas.SetTop(ckKey[11, 4], iTop);
                ckKey[11, 4].Visibility = Visibility.Visible;
            }

        }

    }
}
