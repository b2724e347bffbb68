/*
 * Lays out a grid of ckKey elements in six staggered horizontal rows. Each method handles one row
 * and gives every element it names a fixed left and top through the Canvas attached properties,
 * sometimes a fixed width, and Visible. The methods share only the ckKey array and return nothing,
 * so they can run in any order, and running one twice gives the same result. The two array indices
 * do not follow screen order, so each method lists its elements from left to right by x position.
 * Elements that no method names keep whatever position, width and visibility they already had.
 */
using System.Windows.Controls;
using System.Windows;
namespace PRIVALIO
{
	public partial class Customize_Effect : System.Windows.Controls.UserControl
	{

		/// <summary>
		/// Sets the top row at y 113. No width is set, so these elements keep their existing
		/// widths. Left positions step by 19 inside a group and jump by 28 between groups (453 to
		/// 481, 538 to 566, 623 to 651), which makes groups of one, four, four and four. A 20-pixel
		/// step then sets off the last three at 728, 747 and 766.
		/// </summary>
		private void SetKeyCoordinates_Row1()
		{
			
			// Each row uses its own constant y. From 113 the rows run 139, 157, 175, 193 and 212,
			// so the first gap is 26, then 18, 18 and 18, then 19.
			int top = 113;
			// The array must accept a first index up to 11 and a second up to 7, and every element
			// named must be non-null, or these calls throw.
			Canvas.SetLeft(ckKey[0, 0], 453);
			Canvas.SetTop(ckKey[0, 0], top);
			ckKey[0, 0].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[1, 0], 481);
			Canvas.SetTop(ckKey[1, 0], top);
			ckKey[1, 0].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[2, 0], 500);
			Canvas.SetTop(ckKey[2, 0], top);
			ckKey[2, 0].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[3, 0], 519);
			Canvas.SetTop(ckKey[3, 0], top);
			ckKey[3, 0].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[4, 0], 538);
			Canvas.SetTop(ckKey[4, 0], top);
			ckKey[4, 0].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[5, 0], 566);
			Canvas.SetTop(ckKey[5, 0], top);
			ckKey[5, 0].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[6, 0], 585);
			Canvas.SetTop(ckKey[6, 0], top);
			ckKey[6, 0].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[7, 0], 604);
			Canvas.SetTop(ckKey[7, 0], top);
			ckKey[7, 0].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[8, 0], 623);
			Canvas.SetTop(ckKey[8, 0], top);
			ckKey[8, 0].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[9, 0], 651);
			Canvas.SetTop(ckKey[9, 0], top);
			ckKey[9, 0].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[10, 0], 670);
			Canvas.SetTop(ckKey[10, 0], top);
			ckKey[10, 0].Visibility = Visibility.Visible;
			// The index leaps to [5,6] and [5,7] only extend the fourth group. Array position and
			// screen position are independent, so an element is moved by editing its coordinates
			// here, not by changing its index.
			Canvas.SetLeft(ckKey[5, 6], 689);
			Canvas.SetTop(ckKey[5, 6], top);
			ckKey[5, 6].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[5, 7], 708);
			Canvas.SetTop(ckKey[5, 7], top);
			ckKey[5, 7].Visibility = Visibility.Visible;
			// The x values 728, 747 and 766 recur as a right-hand column in rows 2, 3 and 6. Row 5
			// fills only 747.
			Canvas.SetLeft(ckKey[11, 0], 728);
			Canvas.SetTop(ckKey[11, 0], top);
			ckKey[11, 0].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[11, 1], 747);
			Canvas.SetTop(ckKey[11, 1], top);
			ckKey[11, 1].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[11, 2], 766);
			Canvas.SetTop(ckKey[11, 2], top);
			ckKey[11, 2].Visibility = Visibility.Visible;
			
		}
		/// <summary>
		/// Sets the second row at y 139. From the element at 470, positions step evenly by 18 up to
		/// 686.
		/// </summary>
		private void SetKeyCoordinates_Row2()
		{
			int top = 139;
			Canvas.SetLeft(ckKey[0, 1], 453);
			Canvas.SetTop(ckKey[0, 1], top);
			ckKey[0, 1].Visibility = Visibility.Visible;
			// This row's first step is 17 (453 to 470), not 18.
			Canvas.SetLeft(ckKey[0, 6], 470);
			Canvas.SetTop(ckKey[0, 6], top);
			ckKey[0, 6].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[0, 7], 488);
			Canvas.SetTop(ckKey[0, 7], top);
			ckKey[0, 7].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[1, 1], 506);
			Canvas.SetTop(ckKey[1, 1], top);
			ckKey[1, 1].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[2, 1], 524);
			Canvas.SetTop(ckKey[2, 1], top);
			ckKey[2, 1].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[3, 1], 542);
			Canvas.SetTop(ckKey[3, 1], top);
			ckKey[3, 1].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[4, 1], 560);
			Canvas.SetTop(ckKey[4, 1], top);
			ckKey[4, 1].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[5, 1], 578);
			Canvas.SetTop(ckKey[5, 1], top);
			ckKey[5, 1].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[6, 1], 596);
			Canvas.SetTop(ckKey[6, 1], top);
			ckKey[6, 1].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[7, 1], 614);
			Canvas.SetTop(ckKey[7, 1], top);
			ckKey[7, 1].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[8, 1], 632);
			Canvas.SetTop(ckKey[8, 1], top);
			ckKey[8, 1].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[9, 1], 650);
			Canvas.SetTop(ckKey[9, 1], top);
			ckKey[9, 1].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[10, 1], 668);
			Canvas.SetTop(ckKey[10, 1], top);
			ckKey[10, 1].Visibility = Visibility.Visible;
			// A width of 33 from 686 puts the right edge at 719. Rows 3 to 6 widen their last
			// main-block element to end at 718 or 719 too (696+23, 682+36, 673+45, 700+18), which
			// keeps a common edge before the column at 728.
			ckKey[6, 7].Width = 33;
			Canvas.SetLeft(ckKey[6, 7], 686);
			Canvas.SetTop(ckKey[6, 7], top);
			ckKey[6, 7].Visibility = Visibility.Visible;
			// Elements [8,6], [9,6] and [11,6] fill the right-hand column of this row. Note the
			// skip from the ninth to the eleventh first index.
			Canvas.SetLeft(ckKey[8, 6], 728);
			Canvas.SetTop(ckKey[8, 6], top);
			ckKey[8, 6].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[9, 6], 747);
			Canvas.SetTop(ckKey[9, 6], top);
			ckKey[9, 6].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[11, 6], 766);
			Canvas.SetTop(ckKey[11, 6], top);
			ckKey[11, 6].Visibility = Visibility.Visible;
			
		}
		/// <summary>
		/// Sets the third row at y 157. The rest of the row steps by 18 from 480 to 696.
		/// </summary>
		private void SetKeyCoordinates_Row3()
		{
			int top = 157;
			// A width of 20 spans 453 to 473, so the next element starts at 480, 10 further right
			// than in row 2.
			ckKey[0, 2].Width = 20;
			Canvas.SetLeft(ckKey[0, 2], 453);
			Canvas.SetTop(ckKey[0, 2], top);
			ckKey[0, 2].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[1, 6], 480);
			Canvas.SetTop(ckKey[1, 6], top);
			ckKey[1, 6].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[1, 7], 498);
			Canvas.SetTop(ckKey[1, 7], top);
			ckKey[1, 7].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[1, 2], 516);
			Canvas.SetTop(ckKey[1, 2], top);
			ckKey[1, 2].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[2, 2], 534);
			Canvas.SetTop(ckKey[2, 2], top);
			ckKey[2, 2].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[3, 2], 552);
			Canvas.SetTop(ckKey[3, 2], top);
			ckKey[3, 2].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[4, 2], 570);
			Canvas.SetTop(ckKey[4, 2], top);
			ckKey[4, 2].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[5, 2], 588);
			Canvas.SetTop(ckKey[5, 2], top);
			ckKey[5, 2].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[6, 2], 606);
			Canvas.SetTop(ckKey[6, 2], top);
			ckKey[6, 2].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[7, 2], 624);
			Canvas.SetTop(ckKey[7, 2], top);
			ckKey[7, 2].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[8, 2], 642);
			Canvas.SetTop(ckKey[8, 2], top);
			ckKey[8, 2].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[9, 2], 660);
			Canvas.SetTop(ckKey[9, 2], top);
			ckKey[9, 2].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[10, 2], 678);
			Canvas.SetTop(ckKey[10, 2], top);
			ckKey[10, 2].Visibility = Visibility.Visible;
			// A width of 23 from 696 ends at 719, matching the right edge of row 2.
			ckKey[7, 6].Width = 23;
			Canvas.SetLeft(ckKey[7, 6], 696);
			Canvas.SetTop(ckKey[7, 6], top);
			ckKey[7, 6].Visibility = Visibility.Visible;
			// This column reuses second index 7 for the same first indices that row 2 used with 6.
			Canvas.SetLeft(ckKey[8, 7], 728);
			Canvas.SetTop(ckKey[8, 7], top);
			ckKey[8, 7].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[9, 7], 747);
			Canvas.SetTop(ckKey[9, 7], top);
			ckKey[9, 7].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[11, 7], 766);
			Canvas.SetTop(ckKey[11, 7], top);
			ckKey[11, 7].Visibility = Visibility.Visible;
			
		}
		/// <summary>
		/// Sets the fourth row at y 175. It has no right-hand column elements.
		/// </summary>
		private void SetKeyCoordinates_Row4()
		{
			int top = 175;
			// A width of 25 spans 453 to 478, and the next element starts at 484. So the block
			// begins 4 further right than row 3 (480) and 9 short of row 5 (493).
			ckKey[0, 3].Width = 25;
			Canvas.SetLeft(ckKey[0, 3], 453);
			Canvas.SetTop(ckKey[0, 3], top);
			ckKey[0, 3].Visibility = Visibility.Visible;
			// Second-index 6 and 7 elements are placed ahead of [1,3], then the run continues by
			// 18 from 520 to 664.
			Canvas.SetLeft(ckKey[2, 6], 484);
			Canvas.SetTop(ckKey[2, 6], top);
			ckKey[2, 6].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[2, 7], 502);
			Canvas.SetTop(ckKey[2, 7], top);
			ckKey[2, 7].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[1, 3], 520);
			Canvas.SetTop(ckKey[1, 3], top);
			ckKey[1, 3].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[2, 3], 538);
			Canvas.SetTop(ckKey[2, 3], top);
			ckKey[2, 3].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[3, 3], 556);
			Canvas.SetTop(ckKey[3, 3], top);
			ckKey[3, 3].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[4, 3], 574);
			Canvas.SetTop(ckKey[4, 3], top);
			ckKey[4, 3].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[5, 3], 592);
			Canvas.SetTop(ckKey[5, 3], top);
			ckKey[5, 3].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[6, 3], 610);
			Canvas.SetTop(ckKey[6, 3], top);
			ckKey[6, 3].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[7, 3], 628);
			Canvas.SetTop(ckKey[7, 3], top);
			ckKey[7, 3].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[8, 3], 646);
			Canvas.SetTop(ckKey[8, 3], top);
			ckKey[8, 3].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[9, 3], 664);
			Canvas.SetTop(ckKey[9, 3], top);
			ckKey[9, 3].Visibility = Visibility.Visible;
			// A width of 36 from 682 ends at 718.
			ckKey[7, 7].Width = 36;
			Canvas.SetLeft(ckKey[7, 7], 682);
			Canvas.SetTop(ckKey[7, 7], top);
			ckKey[7, 7].Visibility = Visibility.Visible;
			
		}
		/// <summary>
		/// Sets the fifth row at y 193. The main run steps by 18 from 493 to 655.
		/// </summary>
		private void SetKeyCoordinates_Row5()
		{
			int top = 193;
			// A width of 33 spans 453 to 486, and the next element starts at 493.
			ckKey[0, 4].Width = 33;
			Canvas.SetLeft(ckKey[0, 4], 453);
			Canvas.SetTop(ckKey[0, 4], top);
			ckKey[0, 4].Visibility = Visibility.Visible;
			// [3,7] is placed left of [1,4] and [1,5], which shows again that the indices do not
			// give the visual order.
			Canvas.SetLeft(ckKey[3, 7], 493);
			Canvas.SetTop(ckKey[3, 7], top);
			ckKey[3, 7].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[1, 4], 511);
			Canvas.SetTop(ckKey[1, 4], top);
			ckKey[1, 4].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[1, 5], 529);
			Canvas.SetTop(ckKey[1, 5], top);
			ckKey[1, 5].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[2, 4], 547);
			Canvas.SetTop(ckKey[2, 4], top);
			ckKey[2, 4].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[3, 4], 565);
			Canvas.SetTop(ckKey[3, 4], top);
			ckKey[3, 4].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[4, 4], 583);
			Canvas.SetTop(ckKey[4, 4], top);
			ckKey[4, 4].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[5, 4], 601);
			Canvas.SetTop(ckKey[5, 4], top);
			ckKey[5, 4].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[6, 4], 619);
			Canvas.SetTop(ckKey[6, 4], top);
			ckKey[6, 4].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[7, 4], 637);
			Canvas.SetTop(ckKey[7, 4], top);
			ckKey[7, 4].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[8, 4], 655);
			Canvas.SetTop(ckKey[8, 4], top);
			ckKey[8, 4].Visibility = Visibility.Visible;
			// A width of 45 from 673 ends at 718, lining up with the right edges of the rows
			// above.
			ckKey[10, 4].Width = 45;
			Canvas.SetLeft(ckKey[10, 4], 673);
			Canvas.SetTop(ckKey[10, 4], top);
			ckKey[10, 4].Visibility = Visibility.Visible;
			// Only the middle column slot, 747, is filled in this row. Nothing is placed at 728 or
			// 766.
			Canvas.SetLeft(ckKey[10, 7], 747);
			Canvas.SetTop(ckKey[10, 7], top);
			ckKey[10, 7].Visibility = Visibility.Visible;
			
		}
		/// <summary>
		/// Sets the bottom row at y 212, 19 below row 5 rather than 18. Most elements get an
		/// explicit width, and the gaps between them vary, so each left value stands on its own
		/// rather than following a fixed step.
		/// </summary>
		private void SetKeyCoordinates_Row6()
		{
			int top = 212;
			// Widths here run 18, 16, 16, 95, 16, 16, 16 and 18. For example, 453+18 ends at 471
			// and the next element starts at 480.
			ckKey[0, 5].Width = 18;
			Canvas.SetLeft(ckKey[0, 5], 453);
			Canvas.SetTop(ckKey[0, 5], top);
			ckKey[0, 5].Visibility = Visibility.Visible;
			ckKey[4, 6].Width = 16;
			Canvas.SetLeft(ckKey[4, 6], 480);
			Canvas.SetTop(ckKey[4, 6], top);
			ckKey[4, 6].Visibility = Visibility.Visible;
			ckKey[4, 7].Width = 16;
			Canvas.SetLeft(ckKey[4, 7], 503);
			Canvas.SetTop(ckKey[4, 7], top);
			ckKey[4, 7].Visibility = Visibility.Visible;
			// A width of 95 spans 525 to 620, the widest element in the grid. The next element
			// starts at 625.
			ckKey[3, 5].Width = 95;
			Canvas.SetLeft(ckKey[3, 5], 525);
			Canvas.SetTop(ckKey[3, 5], top);
			ckKey[3, 5].Visibility = Visibility.Visible;
			ckKey[7, 5].Width = 16;
			Canvas.SetLeft(ckKey[7, 5], 625);
			Canvas.SetTop(ckKey[7, 5], top);
			ckKey[7, 5].Visibility = Visibility.Visible;
			ckKey[8, 5].Width = 16;
			Canvas.SetLeft(ckKey[8, 5], 648);
			Canvas.SetTop(ckKey[8, 5], top);
			ckKey[8, 5].Visibility = Visibility.Visible;
			ckKey[9, 5].Width = 16;
			Canvas.SetLeft(ckKey[9, 5], 673);
			Canvas.SetTop(ckKey[9, 5], top);
			ckKey[9, 5].Visibility = Visibility.Visible;
			// A width of 18 from 700 ends at 718, closing the main block at the same edge as the
			// rows above.
			ckKey[10, 5].Width = 18;
			Canvas.SetLeft(ckKey[10, 5], 700);
			Canvas.SetTop(ckKey[10, 5], top);
			ckKey[10, 5].Visibility = Visibility.Visible;
			// The right-hand column at 728, 747 and 766 is filled by [10,6], [11,5] and [11,4], in
			// that order.
			Canvas.SetLeft(ckKey[10, 6], 728);
			Canvas.SetTop(ckKey[10, 6], top);
			ckKey[10, 6].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[11, 5], 747);
			Canvas.SetTop(ckKey[11, 5], top);
			ckKey[11, 5].Visibility = Visibility.Visible;
			Canvas.SetLeft(ckKey[11, 4], 766);
			Canvas.SetTop(ckKey[11, 4], top);
			ckKey[11, 4].Visibility = Visibility.Visible;
			
		}

	}
}
