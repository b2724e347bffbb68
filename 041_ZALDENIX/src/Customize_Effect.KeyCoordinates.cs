/*
 * Places the keyboard's key checkboxes on this control's canvas for one layout. Each method takes
 * cells of the two-dimensional ckKey array, sets their Canvas left and top in pixels, resizes the
 * wide or tall keys and makes them visible. Six row methods lay out the main block from top to
 * bottom at y 104, 142, 168, 194, 220 and 247. ShowKeyPad adds a numeric pad further right, using
 * the same rows from 142 down. Each cell is placed by exactly one method, so the calls can run in
 * any order. Nothing here hides a checkbox or resets its size, so widths and heights set here stay
 * on the controls afterwards.
 */
using System.Windows; 
using System.Windows.Controls; 

namespace ZALDENIX {
	public partial class Customize_Effect : UserControl {
		/// <summary>
		/// The methods below index up to [15, 7], so this array must be at least 16 by 8 and fully
		/// filled before any of them runs; otherwise an index or null-reference exception is
		/// thrown. An index pair identifies a key only through the placement calls here. For
		/// example, Q is [1, 6] while E is [1, 2].
		/// </summary>
		public CheckBox[,] ckKey;
		// Esc, F1-F12, Print Screen, Scroll Lock, Pause: the row of 007's SetKeyCoordinates_Row1_105 (as in its
		// Customize_Effect.RipplePatternAndKeyRows.cs and 046's Customize) on this page's grid, whose rows 2-6 stand at 1.05 x - 25 of
		// 007's and 38 above row 2; the last three over Insert, Home and Page Up.
		private void SetKeyCoordinates_Row1_105() {
			int top = 104;
			// The left offsets form groups through spacing alone. Esc to F1 is 54 px (405 to 459).
			// Keys within a group step about 26 px (459, 485, 511, 538). Groups are separated by
			// about 39 px (538 to 577, and 654 to 693).
			Canvas.SetLeft(ckKey[0, 0], 405); Canvas.SetTop(ckKey[0, 0], top); ckKey[0, 0].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[1, 0], 459); Canvas.SetTop(ckKey[1, 0], top); ckKey[1, 0].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[2, 0], 485); Canvas.SetTop(ckKey[2, 0], top); ckKey[2, 0].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[3, 0], 511); Canvas.SetTop(ckKey[3, 0], top); ckKey[3, 0].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[4, 0], 538); Canvas.SetTop(ckKey[4, 0], top); ckKey[4, 0].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[5, 0], 577); Canvas.SetTop(ckKey[5, 0], top); ckKey[5, 0].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[6, 0], 603); Canvas.SetTop(ckKey[6, 0], top); ckKey[6, 0].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[7, 0], 629); Canvas.SetTop(ckKey[7, 0], top); ckKey[7, 0].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[8, 0], 654); Canvas.SetTop(ckKey[8, 0], top); ckKey[8, 0].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[9, 0], 693); Canvas.SetTop(ckKey[9, 0], top); ckKey[9, 0].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[10, 0], 721); Canvas.SetTop(ckKey[10, 0], top); ckKey[10, 0].Visibility = Visibility.Visible;
			// The row's last two keys use cells [5, 6] and [5, 7] rather than continuing the [n,
			// 0] run. The [11, 0..2] keys then jump 35 px, from 773 to 808, to start the separate
			// three-key block.
			Canvas.SetLeft(ckKey[5, 6], 747); Canvas.SetTop(ckKey[5, 6], top); ckKey[5, 6].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[5, 7], 773); Canvas.SetTop(ckKey[5, 7], top); ckKey[5, 7].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[11, 0], 808); Canvas.SetTop(ckKey[11, 0], top); ckKey[11, 0].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[11, 1], 833); Canvas.SetTop(ckKey[11, 1], top); ckKey[11, 1].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[11, 2], 859); Canvas.SetTop(ckKey[11, 2], top); ckKey[11, 2].Visibility = Visibility.Visible;
		}
		
		/// <summary>
		/// Places the second row at y 142. Its first three keys come from [0, 1], [0, 6] and [0,
		/// 7], and the rest from [1..10, 1]. These step about 26 px from 407 to 721, before the
		/// wide key and the three-key block at 808, 833 and 859.
		/// </summary>
		private void SetKeyCoordinates_Row2_105() {
			int top = 142;
			
			Canvas.SetLeft(ckKey[0, 1], 407);
			Canvas.SetTop(ckKey[0, 1], top);
			ckKey[0, 1].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[0, 6], 434);
			Canvas.SetTop(ckKey[0, 6], top);
			ckKey[0, 6].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[0, 7], 460);
			Canvas.SetTop(ckKey[0, 7], top);
			ckKey[0, 7].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[1, 1], 485);
			Canvas.SetTop(ckKey[1, 1], top);
			ckKey[1, 1].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[2, 1], 512);
			Canvas.SetTop(ckKey[2, 1], top);
			ckKey[2, 1].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[3, 1], 537);
			Canvas.SetTop(ckKey[3, 1], top);
			ckKey[3, 1].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[4, 1], 564);
			Canvas.SetTop(ckKey[4, 1], top);
			ckKey[4, 1].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[5, 1], 590);
			Canvas.SetTop(ckKey[5, 1], top);
			ckKey[5, 1].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[6, 1], 616);
			Canvas.SetTop(ckKey[6, 1], top);
			ckKey[6, 1].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[7, 1], 643);
			Canvas.SetTop(ckKey[7, 1], top);
			ckKey[7, 1].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[8, 1], 668);
			Canvas.SetTop(ckKey[8, 1], top);
			ckKey[8, 1].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[9, 1], 695);
			Canvas.SetTop(ckKey[9, 1], top);
			ckKey[9, 1].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[10, 1], 721);
			Canvas.SetTop(ckKey[10, 1], top);
			ckKey[10, 1].Visibility = Visibility.Visible;
			
			// Backspace
			ckKey[6, 7].Width = 44;
			// The Width of 44 is about two key pitches, so this key spans 748 to 792. The block to
			// its right starts 16 px later, at 808.
			Canvas.SetLeft(ckKey[6, 7], 748);
			Canvas.SetTop(ckKey[6, 7], top);
			ckKey[6, 7].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[8, 6], 808);
			Canvas.SetTop(ckKey[8, 6], top);
			ckKey[8, 6].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[9, 6], 833);
			Canvas.SetTop(ckKey[9, 6], top);
			ckKey[9, 6].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[11, 6], 859);
			Canvas.SetTop(ckKey[11, 6], top);
			ckKey[11, 6].Visibility = Visibility.Visible;
		}
		
		/// <summary>
		/// Places the third row at y 168, 26 px below row two. Cells in this row mix [n, 2] with
		/// [1, 6] and [1, 7] at the start and [n, 7] at the end.
		/// </summary>
		private void SetKeyCoordinates_Row3_105() {
			int top = 168;
			
			// Tab
			ckKey[0, 2].Width = 32;
			// Tab's Width of 32 ends it at 437, and the next key is placed at 445. This leaves an
			// 8 px gap, the same gap used after the wide keys in row six.
			Canvas.SetLeft(ckKey[0, 2], 405);
			Canvas.SetTop(ckKey[0, 2], top);
			ckKey[0, 2].Visibility = Visibility.Visible;
			
			// Q
			Canvas.SetLeft(ckKey[1, 6], 445);
			Canvas.SetTop(ckKey[1, 6], top);
			ckKey[1, 6].Visibility = Visibility.Visible;
			
			// W
			Canvas.SetLeft(ckKey[1, 7], 472);
			Canvas.SetTop(ckKey[1, 7], top);
			ckKey[1, 7].Visibility = Visibility.Visible;
			
			// E
			Canvas.SetLeft(ckKey[1, 2], 499);
			Canvas.SetTop(ckKey[1, 2], top);
			ckKey[1, 2].Visibility = Visibility.Visible;
			
			// R
			Canvas.SetLeft(ckKey[2, 2], 524);
			Canvas.SetTop(ckKey[2, 2], top);
			ckKey[2, 2].Visibility = Visibility.Visible;
			
			// T
			Canvas.SetLeft(ckKey[3, 2], 551);
			Canvas.SetTop(ckKey[3, 2], top);
			ckKey[3, 2].Visibility = Visibility.Visible;
			
			// Y
			Canvas.SetLeft(ckKey[4, 2], 576);
			Canvas.SetTop(ckKey[4, 2], top);
			ckKey[4, 2].Visibility = Visibility.Visible;
			
			// U
			Canvas.SetLeft(ckKey[5, 2], 604);
			Canvas.SetTop(ckKey[5, 2], top);
			ckKey[5, 2].Visibility = Visibility.Visible;
			
			// I
			Canvas.SetLeft(ckKey[6, 2], 629);
			Canvas.SetTop(ckKey[6, 2], top);
			ckKey[6, 2].Visibility = Visibility.Visible;
			
			// O
			Canvas.SetLeft(ckKey[7, 2], 656);
			Canvas.SetTop(ckKey[7, 2], top);
			ckKey[7, 2].Visibility = Visibility.Visible;
			
			// P
			Canvas.SetLeft(ckKey[8, 2], 682);
			Canvas.SetTop(ckKey[8, 2], top);
			ckKey[8, 2].Visibility = Visibility.Visible;
			
			// [
			Canvas.SetLeft(ckKey[9, 2], 708);
			Canvas.SetTop(ckKey[9, 2], top);
			ckKey[9, 2].Visibility = Visibility.Visible;
			
			// ]
			Canvas.SetLeft(ckKey[10, 2], 735);
			Canvas.SetTop(ckKey[10, 2], top);
			ckKey[10, 2].Visibility = Visibility.Visible;
			
			// Enter
			ckKey[7, 7].Width = 28;
			ckKey[7, 7].Height = 44;
            // FindResource throws if no resource with this key can be found from this control, so
            // the style must be defined where the control can reach it. With Height 44, this key
            // reaches from 168 to 212 and covers row four's band at 194 as well. Row four places
            // nothing from 760 rightward.
            ckKey[7, 7].Style = this.FindResource("CheckBoxStyle_14x17_Custom_Rectangle_105Key_Enter") as Style;
			Canvas.SetLeft(ckKey[7, 7], 760);
			Canvas.SetTop(ckKey[7, 7], top);
			ckKey[7, 7].Visibility = Visibility.Visible;
			
			// These three keys at 807, 833 and 859 line up with the right-hand columns used by
			// rows one and two.
			Canvas.SetLeft(ckKey[8, 7], 807);
			Canvas.SetTop(ckKey[8, 7], top);
			ckKey[8, 7].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[9, 7], 833);
			Canvas.SetTop(ckKey[9, 7], top);
			ckKey[9, 7].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[11, 7], 859);
			Canvas.SetTop(ckKey[11, 7], top);
			ckKey[11, 7].Visibility = Visibility.Visible;
		}
		
		/// <summary>
		/// Places the fourth row at y 194. It ends at [10, 3] and puts nothing in the right-hand
		/// block.
		/// </summary>
		private void SetKeyCoordinates_Row4_105() {
			int top = 194;
			
			// Capslock
			ckKey[0, 3].Width = 38;
			// Capslock's Width of 38 ends it at 443, and the next key starts at 453, a 10 px gap.
			Canvas.SetLeft(ckKey[0, 3], 405);
			Canvas.SetTop(ckKey[0, 3], top);
			ckKey[0, 3].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[2, 6], 453);
			Canvas.SetTop(ckKey[2, 6], top);
			ckKey[2, 6].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[2, 7], 479);
			Canvas.SetTop(ckKey[2, 7], top);
			ckKey[2, 7].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[1, 3], 504);
			Canvas.SetTop(ckKey[1, 3], top);
			ckKey[1, 3].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[2, 3], 531);
			Canvas.SetTop(ckKey[2, 3], top);
			ckKey[2, 3].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[3, 3], 557);
			Canvas.SetTop(ckKey[3, 3], top);
			ckKey[3, 3].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[4, 3], 584);
			Canvas.SetTop(ckKey[4, 3], top);
			ckKey[4, 3].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[5, 3], 609);
			Canvas.SetTop(ckKey[5, 3], top);
			ckKey[5, 3].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[6, 3], 636);
			Canvas.SetTop(ckKey[6, 3], top);
			ckKey[6, 3].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[7, 3], 661);
			Canvas.SetTop(ckKey[7, 3], top);
			ckKey[7, 3].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[8, 3], 688);
			Canvas.SetTop(ckKey[8, 3], top);
			ckKey[8, 3].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[9, 3], 715);
			Canvas.SetTop(ckKey[9, 3], top);
			ckKey[9, 3].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[10, 3], 742);
			Canvas.SetTop(ckKey[10, 3], top);
			ckKey[10, 3].Visibility = Visibility.Visible;
		}
		
		/// <summary>
		/// Places the fifth row at y 220, stepping 26 px like rows two to four.
		/// </summary>
		private void SetKeyCoordinates_Row5_105() {
			int top = 220;
			
			// LShift
			ckKey[0, 4].Width = 24;
			Canvas.SetLeft(ckKey[0, 4], 405);
			Canvas.SetTop(ckKey[0, 4], top);
			ckKey[0, 4].Visibility = Visibility.Visible;
			
			// LShift's Width of 24 ends it at 429, and this key starts at 438. The letters then
			// continue from [1, 4] and [1, 5], not from [3, n].
			Canvas.SetLeft(ckKey[3, 6], 438);
			Canvas.SetTop(ckKey[3, 6], top);
			ckKey[3, 6].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[3, 7], 465);
			Canvas.SetTop(ckKey[3, 7], top);
			ckKey[3, 7].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[1, 4], 490);
			Canvas.SetTop(ckKey[1, 4], top);
			ckKey[1, 4].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[1, 5], 517);
			Canvas.SetTop(ckKey[1, 5], top);
			ckKey[1, 5].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[2, 4], 544);
			Canvas.SetTop(ckKey[2, 4], top);
			ckKey[2, 4].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[3, 4], 570);
			Canvas.SetTop(ckKey[3, 4], top);
			ckKey[3, 4].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[4, 4], 597);
			Canvas.SetTop(ckKey[4, 4], top);
			ckKey[4, 4].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[5, 4], 623);
			Canvas.SetTop(ckKey[5, 4], top);
			ckKey[5, 4].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[6, 4], 649);
			Canvas.SetTop(ckKey[6, 4], top);
			ckKey[6, 4].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[7, 4], 675);
			Canvas.SetTop(ckKey[7, 4], top);
			ckKey[7, 4].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[8, 4], 701);
			Canvas.SetTop(ckKey[8, 4], top);
			ckKey[8, 4].Visibility = Visibility.Visible;
			
			// RShift
			ckKey[10, 4].Width = 62;
			// With Width 62, RShift ends at 789. This matches Backspace's right edge at 792 and
			// Enter's at 788 within a few pixels, so the main block's right side lines up across
			// rows.
			Canvas.SetLeft(ckKey[10, 4], 727);
			Canvas.SetTop(ckKey[10, 4], top);
			ckKey[10, 4].Visibility = Visibility.Visible;
			
			// Up
			Canvas.SetLeft(ckKey[10, 7], 832);
			Canvas.SetTop(ckKey[10, 7], top);
			ckKey[10, 7].Visibility = Visibility.Visible;
		}
	
		/// <summary>
		/// Places the sixth row at y 247, 27 px below row five. Each wide key is followed by an 8
		/// to 10 px gap. For example, LCtrl ends at 405 + 25 = 430 and the next key starts at 439.
		/// Space ends at 504 + 156 = 660, and RAlt starts at 668.
		/// </summary>
		private void SetKeyCoordinates_Row6_105() {
			int top = 247;
			
			// LCtrl
			ckKey[0, 5].Width = 25;
			Canvas.SetLeft(ckKey[0, 5], 405);
			Canvas.SetTop(ckKey[0, 5], top);
			ckKey[0, 5].Visibility = Visibility.Visible;
			
			// Left(w)
			ckKey[4, 6].Width = 25;
			Canvas.SetLeft(ckKey[4, 6], 439);
			Canvas.SetTop(ckKey[4, 6], top);
			ckKey[4, 6].Visibility = Visibility.Visible;
			
			// LAlt
			ckKey[4, 7].Width = 24;
			Canvas.SetLeft(ckKey[4, 7], 472);
			Canvas.SetTop(ckKey[4, 7], top);
			ckKey[4, 7].Visibility = Visibility.Visible;
			
			// Space
			ckKey[3, 5].Width = 156;
			Canvas.SetLeft(ckKey[3, 5], 504);
			Canvas.SetTop(ckKey[3, 5], top);
			ckKey[3, 5].Visibility = Visibility.Visible;
			
			// RAlt
			ckKey[7, 5].Width = 25;
			Canvas.SetLeft(ckKey[7, 5], 668);
			Canvas.SetTop(ckKey[7, 5], top);
			ckKey[7, 5].Visibility = Visibility.Visible;
			
			// Right(w)
			ckKey[8, 5].Width = 24;
			Canvas.SetLeft(ckKey[8, 5], 701);
			Canvas.SetTop(ckKey[8, 5], top);
			ckKey[8, 5].Visibility = Visibility.Visible;
			
			// Function
			ckKey[9, 5].Width = 23;
			// Function ends at 734 + 23 = 757, and Menu starts 10 px later at 767.
			Canvas.SetLeft(ckKey[9, 5], 734);
			Canvas.SetTop(ckKey[9, 5], top);
			ckKey[9, 5].Visibility = Visibility.Visible;

            // Menu
            ckKey[10, 5].Width = 23;
			Canvas.SetLeft(ckKey[10, 5], 767);
			Canvas.SetTop(ckKey[10, 5], top);
			ckKey[10, 5].Visibility = Visibility.Visible;
			
			// These three keys at 806, 833 and 859 sit under the right-hand columns, below Up at
			// 832.
			Canvas.SetLeft(ckKey[10, 6], 806);
			Canvas.SetTop(ckKey[10, 6], top);
			ckKey[10, 6].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[11, 5], 833);
			Canvas.SetTop(ckKey[11, 5], top);
			ckKey[11, 5].Visibility = Visibility.Visible;
			
			Canvas.SetLeft(ckKey[11, 4], 859);
			Canvas.SetTop(ckKey[11, 4], top);
			ckKey[11, 4].Visibility = Visibility.Visible;
		}
		
		/// <summary>
		/// Adds the numeric pad in four columns at 892, 919, 944 and 971, to the right of the block
		/// ending at 859. Its rows run at y 142, 168, 194, 221 and 247. The fourth row uses 221,
		/// while the main block's fifth row uses 220.
		/// </summary>
		private void ShowKeyPad() {
			int top = 142;
			
			// The top pad row shares y 142 with row two, so the pad has nothing level with row one
			// at 104.
			Canvas.SetLeft(ckKey[12, 4], 892);
			Canvas.SetTop(ckKey[12, 4], top);
			ckKey[12, 4].Visibility = Visibility.Visible;
			
			// /
			Canvas.SetLeft(ckKey[13, 4], 919);
			Canvas.SetTop(ckKey[13, 4], top);
			ckKey[13, 4].Visibility = Visibility.Visible;
			
			// *
			Canvas.SetLeft(ckKey[14, 4], 944);
			Canvas.SetTop(ckKey[14, 4], top);
			ckKey[14, 4].Visibility = Visibility.Visible;
			
			// -
			Canvas.SetLeft(ckKey[15, 4], 971);
			Canvas.SetTop(ckKey[15, 4], top);
			ckKey[15, 4].Visibility = Visibility.Visible;
			
			top = 168;
			
			// 7
			Canvas.SetLeft(ckKey[12, 0], 892);
			Canvas.SetTop(ckKey[12, 0], top);
			ckKey[12, 0].Visibility = Visibility.Visible;
			
			// 8
			Canvas.SetLeft(ckKey[13, 0], 919);
			Canvas.SetTop(ckKey[13, 0], top);
			ckKey[13, 0].Visibility = Visibility.Visible;
			
			// 9
			Canvas.SetLeft(ckKey[14, 0], 944);
			Canvas.SetTop(ckKey[14, 0], top);
			ckKey[14, 0].Visibility = Visibility.Visible;
			
			// +
			ckKey[15, 0].Height = 45;
			// Height 45 makes this key span 168 to 213, covering the 194 row too. That is why the
			// 194 row places only three keys, in the first three columns.
			Canvas.SetLeft(ckKey[15, 0], 971);
			Canvas.SetTop(ckKey[15, 0], top);
			ckKey[15, 0].Visibility = Visibility.Visible;
			
			top = 194;
			
			// 4
			Canvas.SetLeft(ckKey[12, 1], 892);
			Canvas.SetTop(ckKey[12, 1], top);
			ckKey[12, 1].Visibility = Visibility.Visible;
			
			// 5
			Canvas.SetLeft(ckKey[13, 1], 919);
			Canvas.SetTop(ckKey[13, 1], top);
			ckKey[13, 1].Visibility = Visibility.Visible;
			
			// 6
			Canvas.SetLeft(ckKey[14, 1], 944);
			Canvas.SetTop(ckKey[14, 1], top);
			ckKey[14, 1].Visibility = Visibility.Visible;
			
			top = 221;
			
			// 1
			Canvas.SetLeft(ckKey[12, 2], 892);
			Canvas.SetTop(ckKey[12, 2], top);
			ckKey[12, 2].Visibility = Visibility.Visible;
			
			// 2
			Canvas.SetLeft(ckKey[13, 2], 919);
			Canvas.SetTop(ckKey[13, 2], top);
			ckKey[13, 2].Visibility = Visibility.Visible;
			
			// 3
			Canvas.SetLeft(ckKey[14, 2], 944);
			Canvas.SetTop(ckKey[14, 2], top);
			ckKey[14, 2].Visibility = Visibility.Visible;
			
			// Enter
			ckKey[15, 2].Height = 43;
			// Height 43 spans 221 to 264, covering the 247 row below. In that row only the 0 and .
			// keys are placed.
			Canvas.SetLeft(ckKey[15, 2], 971);
			Canvas.SetTop(ckKey[15, 2], top);
			ckKey[15, 2].Visibility = Visibility.Visible;
			
			top = 247;
			
			// 0
			ckKey[13, 3].Width = 44;
			// Width 44 spans 892 to 936, filling the first two columns. The next key, at 944,
			// therefore sits in the third column.
			Canvas.SetLeft(ckKey[13, 3], 892);
			Canvas.SetTop(ckKey[13, 3], top);
			ckKey[13, 3].Visibility = Visibility.Visible;
			
			// .
			Canvas.SetLeft(ckKey[14, 3], 944);
			// This key shares the 944 column with 9, 6 and 3 above it.
			Canvas.SetTop(ckKey[14, 3], top);
			ckKey[14, 3].Visibility = Visibility.Visible;
		}
	}
}
