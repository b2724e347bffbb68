/*
 * Lays out checkboxes from the ckKey grid as six horizontal rows on a Canvas, one method per row.
 * Each method gives a fixed set of array cells a Canvas left and top, sometimes an explicit Width,
 * and makes them Visible. The array indices do not follow screen order: one row takes boxes from
 * several array rows and columns, so the mapping exists only in these literal index pairs. Every
 * method writes absolute positions rather than offsets from earlier calls, and touches no state
 * except ckKey. Left and Top only take effect when a box's parent is a Canvas.
 */
using System.Windows;
using System.Windows.Controls;

namespace XA02
{
	/// <summary>
	/// Customize_Effect.xaml 的交互逻辑
	/// </summary>
	public partial class Customize_Effect : UserControl
	{
        /// <summary>
        /// Indexed as [i, j] with i up to 11 and j up to 7, so it must be at least 12 by 8. It must
        /// be filled with CheckBox objects before any layout method runs; a null array or element
        /// throws part way through a row.
        /// </summary>
        public CheckBox[,] ckKey;

        /// <summary>
        /// Places the row whose top is lowest on the canvas. Several of its boxes get explicit
        /// widths so they span gaps that narrower boxes would leave. The widest one is [3, 5] at
        /// 130.
        /// </summary>
        private void SetKeyCoordinates_Row6()
        {
            // This is 23 below the previous row at 215, a slightly smaller step than the 24 to 26
            // used between the middle rows.
            int Start_y = 238;
            // At 49 wide and starting at 388, this box ends at 437, which leaves a 9 pixel gap
            // before [4, 6] at 446.
            this.ckKey[0, 5].Width = 49 + 0;
            Canvas.SetLeft(this.ckKey[0, 5], 386 + 2);
            Canvas.SetTop(this.ckKey[0, 5], Start_y);
            this.ckKey[0, 5].Visibility = Visibility.Visible;

            // This box is given no Width here, so it keeps whatever Width it already had. Its left
            // is 388 + 57 + 1 = 446.
            Canvas.SetLeft(this.ckKey[4, 6], 388 + 57 + 1);
            Canvas.SetTop(this.ckKey[4, 6], Start_y);
            this.ckKey[4, 6].Visibility = Visibility.Visible;

            this.ckKey[4, 7].Width = 24 + 0;
            Canvas.SetLeft(this.ckKey[4, 7], 388 + 82);
            Canvas.SetTop(this.ckKey[4, 7], Start_y);
            this.ckKey[4, 7].Visibility = Visibility.Visible;

            // The box starts at 503 and ends at 633. The next box, [7, 5], starts at 640.
            this.ckKey[3, 5].Width = 130 ;
            Canvas.SetLeft(this.ckKey[3, 5], 388 + 114 + 1);
            Canvas.SetTop(this.ckKey[3, 5], Start_y);
            this.ckKey[3, 5].Visibility = Visibility.Visible;

            // Each small "+ 1" or "+ 0" nudges a box by a single pixel from the base-plus-offset
            // grid. Here the result is a box 25 wide at 640.
            this.ckKey[7, 5].Width = 24 + 1;
            Canvas.SetLeft(this.ckKey[7, 5], 388 + 251 + 1);
            Canvas.SetTop(this.ckKey[7, 5], Start_y);
            this.ckKey[7, 5].Visibility = Visibility.Visible;

            this.ckKey[8, 5].Width = 23 + 1;
            Canvas.SetLeft(this.ckKey[8, 5], 388 + 284 + 1);
            Canvas.SetTop(this.ckKey[8, 5], Start_y);
            this.ckKey[8, 5].Visibility = Visibility.Visible; 

            this.ckKey[9, 5].Width = 23 + 0;
            // The base is 389 here, not 388, giving 705. The base and the trailing term can vary
            // in the same way in the other rows, so compare final sums rather than offsets when
            // moving a box.
            Canvas.SetLeft(this.ckKey[9, 5], 389 + 316 + 0 );
            Canvas.SetTop(this.ckKey[9, 5], Start_y);
            this.ckKey[9, 5].Visibility = Visibility.Visible;

            this.ckKey[10, 5].Width = 23 + 0;
            Canvas.SetLeft(this.ckKey[10, 5], 388 + 349 );
            Canvas.SetTop(this.ckKey[10, 5], Start_y);
            this.ckKey[10, 5].Visibility = Visibility.Visible;

            // The left of 777 starts a right-hand block. In the other rows its boxes sit at 776,
            // 801 or 802, and 826 to 828.
            Canvas.SetLeft(this.ckKey[10, 6], 389 + 388);
            Canvas.SetTop(this.ckKey[10, 6], Start_y);
            this.ckKey[10, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[11, 5], 389 + 414 );
            Canvas.SetTop(this.ckKey[11, 5], Start_y);
            this.ckKey[11, 5].Visibility = Visibility.Visible;


            // [11, 4] appears in this row even though its second index, 4, matches the cells of
            // the row above. The placement depends only on this call, not on the index.
            Canvas.SetLeft(this.ckKey[11, 4], 389 + 439);
            Canvas.SetTop(this.ckKey[11, 4], Start_y);
            this.ckKey[11, 4].Visibility = Visibility.Visible;
        }


        /// <summary>
        /// Places the top row. Apart from the leftmost box, its boxes keep their existing widths.
        /// </summary>
        private void SetKeyCoordinates_Row1_105()
        {
            // The next row starts at 140, so there is a 35 pixel step below this row. The rows
            // further down are only about 25 apart.
            int Start_y = 105;
            // The box spans 386 to 409, and the next box starts at 440. That leaves a 31 pixel gap
            // after the first box in this row.
            this.ckKey[0, 0].Width = 23;
            Canvas.SetLeft(this.ckKey[0, 0], 386 + 0);
            Canvas.SetTop(this.ckKey[0, 0], Start_y);
            this.ckKey[0, 0].Visibility = Visibility.Visible;

            // Positions follow base + offset + adjustment. For example, 389 + 50 + 1 gives 440,
            // and the following boxes step by about 25.
            Canvas.SetLeft(this.ckKey[1, 0], 389 + 50 + 1);
            Canvas.SetTop(this.ckKey[1, 0], Start_y);
            this.ckKey[1, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[2, 0], 389 + 75 + 1);
            Canvas.SetTop(this.ckKey[2, 0], Start_y);
            this.ckKey[2, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[3, 0], 389 + 100 + 1);
            Canvas.SetTop(this.ckKey[3, 0], Start_y);
            this.ckKey[3, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[4, 0], 389 + 125 + 1);
            Canvas.SetTop(this.ckKey[4, 0], Start_y);
            this.ckKey[4, 0].Visibility = Visibility.Visible;

            // The base of 388 with a +2 adjustment gives 554, about 38 past [4, 0] at 515. This is
            // wider than the usual 25 step and opens a second gap in the row.
            Canvas.SetLeft(this.ckKey[5, 0], 388 + 164 + 2);
            Canvas.SetTop(this.ckKey[5, 0], Start_y);
            this.ckKey[5, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[6, 0], 389 + 189 + 1);
            Canvas.SetTop(this.ckKey[6, 0], Start_y);
            this.ckKey[6, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[7, 0], 389 + 214 + 1);
            Canvas.SetTop(this.ckKey[7, 0], Start_y);
            this.ckKey[7, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[8, 0], 389 + 238 + 1);
            Canvas.SetTop(this.ckKey[8, 0], Start_y);
            this.ckKey[8, 0].Visibility = Visibility.Visible;

            // A 37 pixel jump from [8, 0] at 628 to 665 opens a third gap in this row.
            Canvas.SetLeft(this.ckKey[9, 0], 388 + 276 + 1);
            Canvas.SetTop(this.ckKey[9, 0], Start_y);
            this.ckKey[9, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[10, 0], 388 + 301 + 2);
            Canvas.SetTop(this.ckKey[10, 0], Start_y);
            this.ckKey[10, 0].Visibility = Visibility.Visible;

            // The [5, 6] and [5, 7] cells belong to this top row on screen, even though their
            // second index is 6 or 7.
            Canvas.SetLeft(this.ckKey[5, 6], 388 + 327 + 1);
            Canvas.SetTop(this.ckKey[5, 6], Start_y);
            this.ckKey[5, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[5, 7], 388 + 352 + 1);
            Canvas.SetTop(this.ckKey[5, 7], Start_y);
            this.ckKey[5, 7].Visibility = Visibility.Visible;

            // Resumes at 776 after [5, 7] at 741. [11, 1] and [11, 2] follow at 802 and 827.
            Canvas.SetLeft(this.ckKey[11, 0], 388 + 388);
            Canvas.SetTop(this.ckKey[11, 0], Start_y);
            this.ckKey[11, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[11, 1], 388 + 413 + 1);
            Canvas.SetTop(this.ckKey[11, 1], Start_y);
            this.ckKey[11, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[11, 2], 388 + 438 + 1);
            Canvas.SetTop(this.ckKey[11, 2], Start_y);
            this.ckKey[11, 2].Visibility = Visibility.Visible;
        }


        /// <summary>
        /// Places the second row. The only box given a Width here is [6, 7].
        /// </summary>
        private void SetKeyCoordinates_Row2_105()
        {
            // This row sits 35 below the top row at 105.
            int Start_y = 140;
            Canvas.SetLeft(this.ckKey[0, 1], 386 + 0);
            Canvas.SetTop(this.ckKey[0, 1], Start_y);
            this.ckKey[0, 1].Visibility = Visibility.Visible;

            // Array rows 6 and 7 provide the 2nd and 3rd boxes of this row, between [0, 1] and [1,
            // 1].
            Canvas.SetLeft(this.ckKey[0, 6], 388 + 25 );
            Canvas.SetTop(this.ckKey[0, 6], Start_y);
            this.ckKey[0, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[0, 7], 389 + 50);
            Canvas.SetTop(this.ckKey[0, 7], Start_y);
            this.ckKey[0, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[1, 1], 389 + 75);
            Canvas.SetTop(this.ckKey[1, 1], Start_y);
            this.ckKey[1, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[2, 1], 389 + 100);
            Canvas.SetTop(this.ckKey[2, 1], Start_y);
            this.ckKey[2, 1].Visibility = Visibility.Visible;

            // 388 + 125 + 2 = 515, which keeps this box at the same 25 pixel pitch as its
            // neighbours at 489 and 540.
            Canvas.SetLeft(this.ckKey[3, 1], 388 + 125 + 2);
            Canvas.SetTop(this.ckKey[3, 1], Start_y);
            this.ckKey[3, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[4, 1], 389 + 151 );
            Canvas.SetTop(this.ckKey[4, 1], Start_y);
            this.ckKey[4, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[5, 1], 389 + 176 );
            Canvas.SetTop(this.ckKey[5, 1], Start_y);
            this.ckKey[5, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[6, 1], 389 + 200 + 1 );
            Canvas.SetTop(this.ckKey[6, 1], Start_y);
            this.ckKey[6, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[7, 1], 389 + 225 + 1);
            Canvas.SetTop(this.ckKey[7, 1], Start_y);
            this.ckKey[7, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[8, 1], 388 + 252 + 1 );
            Canvas.SetTop(this.ckKey[8, 1], Start_y);
            this.ckKey[8, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[9, 1], 389 + 278 );
            Canvas.SetTop(this.ckKey[9, 1], Start_y);
            this.ckKey[9, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[10, 1], 389 + 303);
            Canvas.SetTop(this.ckKey[10, 1], Start_y);
            this.ckKey[10, 1].Visibility = Visibility.Visible;

            // This box is 44 wide and spans 716 to 760. It is the last box before the right-hand
            // block at 776.
            this.ckKey[6, 7].Width = 44 ;
            Canvas.SetLeft(this.ckKey[6, 7], 388 + 328 );
            Canvas.SetTop(this.ckKey[6, 7], Start_y);
            this.ckKey[6, 7].Visibility = Visibility.Visible;

            // The right-hand block of this row starts at 776, with boxes at 776, 802 and 827.
            Canvas.SetLeft(this.ckKey[8, 6], 388 + 388);
            Canvas.SetTop(this.ckKey[8, 6], Start_y);
            this.ckKey[8, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[9, 6], 389 + 413 );
            Canvas.SetTop(this.ckKey[9, 6], Start_y);
            this.ckKey[9, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[11, 6], 389 + 438 );
            Canvas.SetTop(this.ckKey[11, 6], Start_y);
            this.ckKey[11, 6].Visibility = Visibility.Visible;
        }


        /// <summary>
        /// Places the third row. It also sets the one box whose Height and Style change, [7, 7],
        /// which reaches down into the next row.
        /// </summary>
        private void SetKeyCoordinates_Row3_105()
        {
            // Rows three to five are spaced 25, 26 and 24 pixels apart: 165, 191 and 215.
            int Start_y = 165;
            // The wider first box, 386 to 416, shifts this row's later boxes right compared with
            // the row above. Here [1, 6] starts at 426.
            this.ckKey[0, 2].Width = 30 + 0;
            Canvas.SetLeft(this.ckKey[0, 2], 386 + 0);
            Canvas.SetTop(this.ckKey[0, 2], Start_y);
            this.ckKey[0, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[1, 6], 389 + 36 + 1);
            Canvas.SetTop(this.ckKey[1, 6], Start_y);
            this.ckKey[1, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[1, 7], 388 + 62 + 1);
            Canvas.SetTop(this.ckKey[1, 7], Start_y);
            this.ckKey[1, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[1, 2], 389 + 88);
            Canvas.SetTop(this.ckKey[1, 2], Start_y);
            this.ckKey[1, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[2, 2], 388 + 115);
            Canvas.SetTop(this.ckKey[2, 2], Start_y);
            this.ckKey[2, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[3, 2], 389 + 138);
            Canvas.SetTop(this.ckKey[3, 2], Start_y);
            this.ckKey[3, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[4, 2], 389 + 164);
            Canvas.SetTop(this.ckKey[4, 2], Start_y);
            this.ckKey[4, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[5, 2], 389 + 189);
            Canvas.SetTop(this.ckKey[5, 2], Start_y);
            this.ckKey[5, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[6, 2], 388 + 214);
            Canvas.SetTop(this.ckKey[6, 2], Start_y);
            this.ckKey[6, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[7, 2], 388 + 240);
            Canvas.SetTop(this.ckKey[7, 2], Start_y);
            this.ckKey[7, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[8, 2], 389 + 264);
            Canvas.SetTop(this.ckKey[8, 2], Start_y);
            this.ckKey[8, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[9, 2], 389 + 291);
            Canvas.SetTop(this.ckKey[9, 2], Start_y);
            this.ckKey[9, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[10, 2], 388 + 316);
            Canvas.SetTop(this.ckKey[10, 2], Start_y);
            this.ckKey[10, 2].Visibility = Visibility.Visible;

            // Together with the Height below, this makes [7, 7] 28 wide and 44 tall.
            this.ckKey[7, 7].Width = 28;
            // With a top of 165 and a height of 44, the box reaches 209. That overlaps the next
            // row, which starts at 191. The next row's last box is placed at 710, left of this
            // box's 729, so the tall box fills the space to its right.
            this.ckKey[7, 7].Height = 44;
            // FindResource searches up the element tree and application resources by key and
            // throws if nothing is found. In that case [0, 2] through [10, 2] are already placed,
            // but this box and the boxes after it are not. The "as" cast yields null if the
            // resource found is not a Style.
            this.ckKey[7, 7].Style = this.FindResource("CheckBoxStyle_14x17_Custom_Rectangle_105Key_Enter") as Style;


            // 389 + 340 = 729, which puts the box right of [10, 2] at 704.
            Canvas.SetLeft(this.ckKey[7, 7], 389 + 340);
            Canvas.SetTop(this.ckKey[7, 7], Start_y);
            this.ckKey[7, 7].Visibility = Visibility.Visible;            
          

            // Boxes in the right-hand block at 776, 802 and 827 line up with the same columns in
            // the rows above.
            Canvas.SetLeft(this.ckKey[8, 7], 388 + 388);
            Canvas.SetTop(this.ckKey[8, 7], Start_y);
            this.ckKey[8, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[9, 7], 389 + 413 );
            Canvas.SetTop(this.ckKey[9, 7], Start_y);
            this.ckKey[9, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[11, 7], 389 + 438 );
            Canvas.SetTop(this.ckKey[11, 7], Start_y);
            this.ckKey[11, 7].Visibility = Visibility.Visible;
        }


        /// <summary>
        /// Places the fourth row. It has no boxes in the right-hand block, and its rightmost box
        /// stops short of the tall [7, 7] box from the row above.
        /// </summary>
        private void SetKeyCoordinates_Row4_105()
        {
            // This row is 26 below the row at 165 and 24 above the row at 215.
            int Start_y = 191;
            // The first box is 36 wide, ending at 422. The next box, [2, 6], starts at 433.
            this.ckKey[0, 3].Width = 36 + 0;
            Canvas.SetLeft(this.ckKey[0, 3], 386 + 0);
            Canvas.SetTop(this.ckKey[0, 3], Start_y);
            this.ckKey[0, 3].Visibility = Visibility.Visible;

            // Here array row 2 supplies the boxes at positions 2 and 3, [2, 6] and [2, 7], ahead
            // of [1, 3].
            Canvas.SetLeft(this.ckKey[2, 6], 388 + 44 + 1);
            Canvas.SetTop(this.ckKey[2, 6], Start_y);
            this.ckKey[2, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[2, 7], 388 + 69);
            Canvas.SetTop(this.ckKey[2, 7], Start_y);
            this.ckKey[2, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[1, 3], 389 + 95);
            Canvas.SetTop(this.ckKey[1, 3], Start_y);
            this.ckKey[1, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[2, 3], 389 + 120);
            Canvas.SetTop(this.ckKey[2, 3], Start_y);
            this.ckKey[2, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[3, 3], 388 + 145);
            Canvas.SetTop(this.ckKey[3, 3], Start_y);
            this.ckKey[3, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[4, 3], 389 + 169);
            Canvas.SetTop(this.ckKey[4, 3], Start_y);
            this.ckKey[4, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[5, 3], 388 + 196);
            Canvas.SetTop(this.ckKey[5, 3], Start_y);
            this.ckKey[5, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[6, 3], 388 + 221);
            Canvas.SetTop(this.ckKey[6, 3], Start_y);
            this.ckKey[6, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[7, 3], 388 + 246);
            Canvas.SetTop(this.ckKey[7, 3], Start_y);
            this.ckKey[7, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[8, 3], 389 + 270);
            Canvas.SetTop(this.ckKey[8, 3], Start_y);
            this.ckKey[8, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[9, 3], 389 + 296);
            Canvas.SetTop(this.ckKey[9, 3], Start_y);
            this.ckKey[9, 3].Visibility = Visibility.Visible;

            // At 710 this is the last box in the row, 19 pixels left of the tall [7, 7] box at
            // 729.
            Canvas.SetLeft(this.ckKey[10, 3], 389 + 321);
            Canvas.SetTop(this.ckKey[10, 3], Start_y);
            this.ckKey[10, 3].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Places the fifth row, including the wide box [10, 4] and a single box in the right-hand
        /// block.
        /// </summary>
        private void SetKeyCoordinates_Row5_105()
        {
            // This row is 23 above the bottom row at 238.
            int Start_y = 215;
            // 24 + 1 = 25 wide, so the box ends at 411 and [3, 6] follows at 420. The first box
            // here is narrower than in the two rows above.
            this.ckKey[0, 4].Width = 24 + 1;
            Canvas.SetLeft(this.ckKey[0, 4], 386 + 0);
            Canvas.SetTop(this.ckKey[0, 4], Start_y);
            this.ckKey[0, 4].Visibility = Visibility.Visible;

            // This uses base 386 rather than 388 or 389, giving 420.
            Canvas.SetLeft(this.ckKey[3, 6], 386 + 34);
            Canvas.SetTop(this.ckKey[3, 6], Start_y);
            this.ckKey[3, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[3, 7], 388 + 56 + 1);
            Canvas.SetTop(this.ckKey[3, 7], Start_y);
            this.ckKey[3, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[1, 4], 389 + 81);
            Canvas.SetTop(this.ckKey[1, 4], Start_y);
            this.ckKey[1, 4].Visibility = Visibility.Visible;

            // [1, 5] sits in this row between [1, 4] and [2, 4], even though its second index is 5
            // like the cells of the bottom row.
            Canvas.SetLeft(this.ckKey[1, 5], 388 + 108);
            Canvas.SetTop(this.ckKey[1, 5], Start_y);
            this.ckKey[1, 5].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[2, 4], 389 + 132);
            Canvas.SetTop(this.ckKey[2, 4], Start_y);
            this.ckKey[2, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[3, 4], 388 + 157 + 1);
            Canvas.SetTop(this.ckKey[3, 4], Start_y);
            this.ckKey[3, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[4, 4], 388 + 183);
            Canvas.SetTop(this.ckKey[4, 4], Start_y);
            this.ckKey[4, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[5, 4], 388 + 208);
            Canvas.SetTop(this.ckKey[5, 4], Start_y);
            this.ckKey[5, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[6, 4], 389 + 232);
            Canvas.SetTop(this.ckKey[6, 4], Start_y);
            this.ckKey[6, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[7, 4], 388 + 258);
            Canvas.SetTop(this.ckKey[7, 4], Start_y);
            this.ckKey[7, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(this.ckKey[8, 4], 389 + 283);
            Canvas.SetTop(this.ckKey[8, 4], Start_y);
            this.ckKey[8, 4].Visibility = Visibility.Visible;

            // 61 + 1 = 62 wide from 697 gives a right edge of 759. This lines up closely with [6,
            // 7] in the second row, which ends at 760.
            this.ckKey[10, 4].Width = 61 + 1;
            Canvas.SetLeft(this.ckKey[10, 4], 389 + 308);
            Canvas.SetTop(this.ckKey[10, 4], Start_y);
            this.ckKey[10, 4].Visibility = Visibility.Visible;

            // 388 + 414 = 802, which matches the 801 and 802 positions in the rows above. There is
            // no box at 776 or 827 in this row.
            Canvas.SetLeft(this.ckKey[10, 7], 388 + 414 + 0);
            Canvas.SetTop(this.ckKey[10, 7], Start_y);
            this.ckKey[10, 7].Visibility = Visibility.Visible;
        }
	}
}
