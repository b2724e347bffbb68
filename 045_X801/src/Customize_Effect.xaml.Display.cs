/*
 * Lays out a grid of key cells on a Canvas, one method per screen row. Each method gives every
 * cell it handles a Canvas.Top shared by the whole row and its own Canvas.Left, sets Width only
 * where a cell differs from the width it already has, and then makes the cell Visible. The two
 * indices of ckKey do not follow screen position, so each cell's place on screen comes only from
 * these numbers. No cell is written by two of these methods, so calling them in any order gives
 * the same layout. ckKey must already be filled and be at least 12 by 8, because [11, 7] is the
 * highest cell used; otherwise these methods throw.
 */
using System.Windows;
using System.Windows.Controls;

namespace X801 {
    public partial class Customize_Effect {
        /// <summary>
        /// Places eleven cells at y 242, the lowest of the six row tops (91, 130, 158, 186, 214,
        /// 242). Below the first row, rows sit 28 px apart.
        /// </summary>
        private void SetKeyCoordinates_Row6() {
            // Held in a local so that every Canvas.SetTop in this row uses the same y and the row
            // can be moved by changing one value.
            int row = 242;

            // Width 56 from x 419 ends at 475, and the next cell starts at 489. This keeps the 14
            // px gap that the other rows use between their first cell and the next one.
            ckKey[0, 5].Width = 56;
            Canvas.SetLeft(ckKey[0, 5], 419);
            Canvas.SetTop(ckKey[0, 5], row);
            ckKey[0, 5].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[4, 6], 489);
            Canvas.SetTop(ckKey[4, 6], row);
            ckKey[4, 6].Visibility = Visibility.Visible;

            ckKey[4, 7].Width = 25;
            Canvas.SetLeft(ckKey[4, 7], 520);
            Canvas.SetTop(ckKey[4, 7], row);
            ckKey[4, 7].Visibility = Visibility.Visible;

            // The widest cell of the grid: 157 px from x 559 ends at 716, and the next cell starts
            // at 730.
            ckKey[3, 5].Width = 157;
            Canvas.SetLeft(ckKey[3, 5], 559);
            Canvas.SetTop(ckKey[3, 5], row);
            ckKey[3, 5].Visibility = Visibility.Visible;

            ckKey[7, 5].Width = 25;
            Canvas.SetLeft(ckKey[7, 5], 730);
            Canvas.SetTop(ckKey[7, 5], row);
            ckKey[7, 5].Visibility = Visibility.Visible;

            ckKey[8, 5].Width = 25;
            Canvas.SetLeft(ckKey[8, 5], 769);
            Canvas.SetTop(ckKey[8, 5], row);
            ckKey[8, 5].Visibility = Visibility.Visible;

            ckKey[9, 5].Width = 25;
            Canvas.SetLeft(ckKey[9, 5], 808);
            Canvas.SetTop(ckKey[9, 5], row);
            ckKey[9, 5].Visibility = Visibility.Visible;

            ckKey[10, 5].Width = 25;
            Canvas.SetLeft(ckKey[10, 5], 846);
            Canvas.SetTop(ckKey[10, 5], row);
            ckKey[10, 5].Visibility = Visibility.Visible;

            // The 25 px cell at 846 ends at 871, so this jumps to x 898. Rows 2, 3 and 6 share the
            // x positions 898, 929 and 960 for their last three cells.
            Canvas.SetLeft(ckKey[10, 6], 898);
            Canvas.SetTop(ckKey[10, 6], row);
            ckKey[10, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[11, 5], 929);
            Canvas.SetTop(ckKey[11, 5], row);
            ckKey[11, 5].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[11, 4], 960);
            Canvas.SetTop(ckKey[11, 4], row);
            ckKey[11, 4].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Top row at y 91, 39 px above row 2's 130, which is wider than the 28 px spacing between
        /// the lower rows. The jumps from 419 to 481, 575 to 621 and 715 to 761 are wider than the
        /// usual step of about 31 px, so the cells fall into groups.
        /// </summary>
        private void SetKeyCoordinates_Row1_105() {
            int row = 91;

            // Only cell in this row with a width set here. The other cells keep whatever width
            // they already had.
            ckKey[0, 0].Width = 20;
            Canvas.SetLeft(ckKey[0, 0], 419);
            Canvas.SetTop(ckKey[0, 0], row);
            ckKey[0, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[1, 0], 481);
            Canvas.SetTop(ckKey[1, 0], row);
            ckKey[1, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[2, 0], 512);
            Canvas.SetTop(ckKey[2, 0], row);
            ckKey[2, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[3, 0], 544);
            Canvas.SetTop(ckKey[3, 0], row);
            ckKey[3, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[4, 0], 575);
            Canvas.SetTop(ckKey[4, 0], row);
            ckKey[4, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[5, 0], 621);
            Canvas.SetTop(ckKey[5, 0], row);
            ckKey[5, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[6, 0], 653);
            Canvas.SetTop(ckKey[6, 0], row);
            ckKey[6, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[7, 0], 684);
            Canvas.SetTop(ckKey[7, 0], row);
            ckKey[7, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[8, 0], 715);
            Canvas.SetTop(ckKey[8, 0], row);
            ckKey[8, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[9, 0], 761);
            Canvas.SetTop(ckKey[9, 0], row);
            ckKey[9, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[10, 0], 793);
            Canvas.SetTop(ckKey[10, 0], row);
            ckKey[10, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[5, 6], 824);
            Canvas.SetTop(ckKey[5, 6], row);
            ckKey[5, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[5, 7], 856);
            Canvas.SetTop(ckKey[5, 7], row);
            ckKey[5, 7].Visibility = Visibility.Visible;

            // The three cells ckKey[11, 0..2] only get a position here; their Visibility is left
            // as it was before this call. They are positioned at 776, 802 and 827, which lies
            // inside the span of [9, 0] to [5, 6].
            Canvas.SetLeft(ckKey[11, 0], 776);
            Canvas.SetTop(ckKey[11, 0], row);

            Canvas.SetLeft(ckKey[11, 1], 802);
            Canvas.SetTop(ckKey[11, 1], row);

            Canvas.SetLeft(ckKey[11, 2], 827);
            Canvas.SetTop(ckKey[11, 2], row);
        }

        /// <summary>
        /// Seventeen cells at y 130, mostly about 31 px apart, from x 419 out to the column at 960.
        /// </summary>
        private void SetKeyCoordinates_Row2_105() {
            int row = 130;

            Canvas.SetLeft(ckKey[0, 1], 419);
            Canvas.SetTop(ckKey[0, 1], row);
            ckKey[0, 1].Visibility = Visibility.Visible;

            // Cells [0, 6] and [0, 7] sit between [0, 1] and [1, 1] on screen. This is an example
            // of index order and screen order differing.
            Canvas.SetLeft(ckKey[0, 6], 450);
            Canvas.SetTop(ckKey[0, 6], row);
            ckKey[0, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[0, 7], 481);
            Canvas.SetTop(ckKey[0, 7], row);
            ckKey[0, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[1, 1], 512);
            Canvas.SetTop(ckKey[1, 1], row);
            ckKey[1, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[2, 1], 544);
            Canvas.SetTop(ckKey[2, 1], row);
            ckKey[2, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[3, 1], 575);
            Canvas.SetTop(ckKey[3, 1], row);
            ckKey[3, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[4, 1], 606);
            Canvas.SetTop(ckKey[4, 1], row);
            ckKey[4, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[5, 1], 637);
            Canvas.SetTop(ckKey[5, 1], row);
            ckKey[5, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[6, 1], 668);
            Canvas.SetTop(ckKey[6, 1], row);
            ckKey[6, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[7, 1], 700);
            Canvas.SetTop(ckKey[7, 1], row);
            ckKey[7, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[8, 1], 730);
            Canvas.SetTop(ckKey[8, 1], row);
            ckKey[8, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[9, 1], 761);
            Canvas.SetTop(ckKey[9, 1], row);
            ckKey[9, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[10, 1], 793);
            Canvas.SetTop(ckKey[10, 1], row);
            ckKey[10, 1].Visibility = Visibility.Visible;

            // Width 47 from x 824 ends at 871. The row then jumps to the 898 column, matching the
            // 871 end of row 6.
            ckKey[6, 7].Width = 47;
            Canvas.SetLeft(ckKey[6, 7], 824);
            Canvas.SetTop(ckKey[6, 7], row);
            ckKey[6, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[8, 6], 898);
            Canvas.SetTop(ckKey[8, 6], row);
            ckKey[8, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[9, 6], 929);
            Canvas.SetTop(ckKey[9, 6], row);
            ckKey[9, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[11, 6], 960);
            Canvas.SetTop(ckKey[11, 6], row);
            ckKey[11, 6].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Seventeen cells at y 158, starting with a wider first cell. One taller cell also extends
        /// down into the next row.
        /// </summary>
        private void SetKeyCoordinates_Row3_105() {
            int row = 158;

            // Width 32 from x 419 ends at 451, and the next cell starts at 466. The same 15 px
            // offset lets the whole row start half a step to the right of row 2.
            ckKey[0, 2].Width = 32;
            Canvas.SetLeft(ckKey[0, 2], 419);
            Canvas.SetTop(ckKey[0, 2], row);
            ckKey[0, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[1, 6], 466);
            Canvas.SetTop(ckKey[1, 6], row);
            ckKey[1, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[1, 7], 497);
            Canvas.SetTop(ckKey[1, 7], row);
            ckKey[1, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[1, 2], 528);
            Canvas.SetTop(ckKey[1, 2], row);
            ckKey[1, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[2, 2], 559);
            Canvas.SetTop(ckKey[2, 2], row);
            ckKey[2, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[3, 2], 590);
            Canvas.SetTop(ckKey[3, 2], row);
            ckKey[3, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[4, 2], 621);
            Canvas.SetTop(ckKey[4, 2], row);
            ckKey[4, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[5, 2], 653);
            Canvas.SetTop(ckKey[5, 2], row);
            ckKey[5, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[6, 2], 684);
            Canvas.SetTop(ckKey[6, 2], row);
            ckKey[6, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[7, 2], 714);
            Canvas.SetTop(ckKey[7, 2], row);
            ckKey[7, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[8, 2], 746);
            Canvas.SetTop(ckKey[8, 2], row);
            ckKey[8, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[9, 2], 777);
            Canvas.SetTop(ckKey[9, 2], row);
            ckKey[9, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[10, 2], 808);
            Canvas.SetTop(ckKey[10, 2], row);
            ckKey[10, 2].Visibility = Visibility.Visible;

            // Height 44 from top 158 reaches 202, which runs past row 4's top of 186, so this cell
            // covers two rows. Row 4 stops at x 816, which leaves room for this cell at 839 in the
            // lower row.
            ckKey[7, 7].Width = 32;
            ckKey[7, 7].Height = 44;
            // FindResource throws if the key cannot be found. The as cast leaves Style null if the
            // resource it finds is not a Style.
            ckKey[7, 7].Style = FindResource("CheckBoxStyle_14x17_Custom_Rectangle_105Key_Enter") as Style;
            Canvas.SetLeft(ckKey[7, 7], 839);
            Canvas.SetTop(ckKey[7, 7], row);
            ckKey[7, 7].Visibility = Visibility.Visible;

            // This cell, like the next two, reuses the 898, 929 and 960 columns from rows 2 and 6.
            Canvas.SetLeft(ckKey[8, 7], 898);
            Canvas.SetTop(ckKey[8, 7], row);
            ckKey[8, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[9, 7], 929);
            Canvas.SetTop(ckKey[9, 7], row);
            ckKey[9, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[11, 7], 960);
            Canvas.SetTop(ckKey[11, 7], row);
            ckKey[11, 7].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Thirteen cells at y 186. None of them lies to the right of x 816, because the taller
        /// cell from row 3 and the empty right-hand columns take that space.
        /// </summary>
        private void SetKeyCoordinates_Row4_105() {
            int row = 186;

            // Width 40 from x 419 ends at 459, and the next cell starts at 474, which gives the
            // usual 15 px gap.
            ckKey[0, 3].Width = 40;
            Canvas.SetLeft(ckKey[0, 3], 419);
            Canvas.SetTop(ckKey[0, 3], row);
            ckKey[0, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[2, 6], 474);
            Canvas.SetTop(ckKey[2, 6], row);
            ckKey[2, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[2, 7], 505);
            Canvas.SetTop(ckKey[2, 7], row);
            ckKey[2, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[1, 3], 535);
            Canvas.SetTop(ckKey[1, 3], row);
            ckKey[1, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[2, 3], 567);
            Canvas.SetTop(ckKey[2, 3], row);
            ckKey[2, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[3, 3], 598);
            Canvas.SetTop(ckKey[3, 3], row);
            ckKey[3, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[4, 3], 629);
            Canvas.SetTop(ckKey[4, 3], row);
            ckKey[4, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[5, 3], 660);
            Canvas.SetTop(ckKey[5, 3], row);
            ckKey[5, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[6, 3], 691);
            Canvas.SetTop(ckKey[6, 3], row);
            ckKey[6, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[7, 3], 723);
            Canvas.SetTop(ckKey[7, 3], row);
            ckKey[7, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[8, 3], 754);
            Canvas.SetTop(ckKey[8, 3], row);
            ckKey[8, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[9, 3], 785);
            Canvas.SetTop(ckKey[9, 3], row);
            ckKey[9, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[10, 3], 816);
            Canvas.SetTop(ckKey[10, 3], row);
            ckKey[10, 3].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Fourteen cells at y 214, the second-to-last row top, 28 px below row 4.
        /// </summary>
        private void SetKeyCoordinates_Row5_105() {
            int row = 214;

            // Width 25 from x 419 ends at 444, and the next cell starts at 458.
            ckKey[0, 4].Width = 25;
            Canvas.SetLeft(ckKey[0, 4], 419);
            Canvas.SetTop(ckKey[0, 4], row);
            ckKey[0, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[3, 6], 458);
            Canvas.SetTop(ckKey[3, 6], row);
            ckKey[3, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[3, 7], 489);
            Canvas.SetTop(ckKey[3, 7], row);
            ckKey[3, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[1, 4], 520);
            Canvas.SetTop(ckKey[1, 4], row);
            ckKey[1, 4].Visibility = Visibility.Visible;

            // Cell [1, 5] comes right after [1, 4] on screen. In the other rows, cells that follow
            // each other on screen usually differ in their first index.
            Canvas.SetLeft(ckKey[1, 5], 551);
            Canvas.SetTop(ckKey[1, 5], row);
            ckKey[1, 5].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[2, 4], 582);
            Canvas.SetTop(ckKey[2, 4], row);
            ckKey[2, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[3, 4], 614);
            Canvas.SetTop(ckKey[3, 4], row);
            ckKey[3, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[4, 4], 645);
            Canvas.SetTop(ckKey[4, 4], row);
            ckKey[4, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[5, 4], 676);
            Canvas.SetTop(ckKey[5, 4], row);
            ckKey[5, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[6, 4], 707);
            Canvas.SetTop(ckKey[6, 4], row);
            ckKey[6, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[7, 4], 738);
            Canvas.SetTop(ckKey[7, 4], row);
            ckKey[7, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[8, 4], 769);
            Canvas.SetTop(ckKey[8, 4], row);
            ckKey[8, 4].Visibility = Visibility.Visible;

            // Width 72 from x 800 ends at 872. The 898 column is left empty in this row, and the
            // row continues at 929.
            ckKey[10, 4].Width = 72;
            Canvas.SetLeft(ckKey[10, 4], 800);
            Canvas.SetTop(ckKey[10, 4], row);
            ckKey[10, 4].Visibility = Visibility.Visible;

            // The only cell in this row past the 872 edge. It lines up with the 929 column of rows
            // 2, 3 and 6.
            Canvas.SetLeft(ckKey[10, 7], 929);
            Canvas.SetTop(ckKey[10, 7], row);
            ckKey[10, 7].Visibility = Visibility.Visible;
        }
    }
}
