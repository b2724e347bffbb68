/*
 * Places a fixed set of controls from the two-dimensional ckKey array onto a Canvas by writing
 * hard-coded Canvas.Left and Canvas.Top values, sometimes a Width, Height or Style, and then
 * making each control visible. Each method handles one horizontal band and uses one shared top
 * value for all its cells, so the six bands stack at tops 105, 141, 163, 189, 214 and 238. No
 * ckKey cell is set by more than one of these methods, so calling them in any order gives the same
 * layout. The methods only ever set Visible; any cell they never touch keeps whatever position,
 * size and visibility it already had.
 */
using System.Windows;
using System.Windows.Controls;
namespace IxdaDex
{
    public partial class Customize_Effect : System.Windows.Controls.UserControl
    {

        /// <summary>
        /// Lays out the lowest band at top 238. Several cells get explicit widths, and the widths
        /// and lefts are chosen so neighbours abut. For example, [4,7] starts at 475 with width 24
        /// and ends at 499; the next cell starts at 502.
        /// </summary>
        void SetKeyCoordinates_Row6()
        {
            // Every cell in this method shares this top, which sits 24 below the 214 band above
            // it.
            int top_buffer = 238;
            ckKey[0, 5].Width = 24;
            // Written as a sum, so this cell sits at 411, two units right of the 409 left edge
            // that starts every other band.
            Canvas.SetLeft(ckKey[0, 5], 409 + 2);
            Canvas.SetTop(ckKey[0, 5], top_buffer);
            ckKey[0, 5].Visibility = Visibility.Visible;

            ckKey[4, 6].Width = 24;
            Canvas.SetLeft(ckKey[4, 6], 445);
            Canvas.SetTop(ckKey[4, 6], top_buffer);
            ckKey[4, 6].Visibility = Visibility.Visible;

            ckKey[4, 7].Width = 24;
            Canvas.SetLeft(ckKey[4, 7], 475);
            Canvas.SetTop(ckKey[4, 7], top_buffer);
            ckKey[4, 7].Visibility = Visibility.Visible;

            // The widest cell in the layout: from 502 with width 153 it ends at 655, leaving a
            // 3-unit gap before [7,5] at 658.
            ckKey[3, 5].Width = 153;
            Canvas.SetLeft(ckKey[3, 5], 502);
            Canvas.SetTop(ckKey[3, 5], top_buffer);
            ckKey[3, 5].Visibility = Visibility.Visible;


            // Four narrow cells follow at roughly 32-unit steps (658, 691, 723, 754), wider than
            // the 25-unit step used in the upper bands.
            ckKey[7, 5].Width = 25;
            Canvas.SetLeft(ckKey[7, 5], 658);
            Canvas.SetTop(ckKey[7, 5], top_buffer);
            ckKey[7, 5].Visibility = Visibility.Visible;

            ckKey[8, 5].Width = 24;
            Canvas.SetLeft(ckKey[8, 5], 691);
            Canvas.SetTop(ckKey[8, 5], top_buffer);
            ckKey[8, 5].Visibility = Visibility.Visible;

            ckKey[9, 5].Width = 23;
            Canvas.SetLeft(ckKey[9, 5], 723);
            Canvas.SetTop(ckKey[9, 5], top_buffer);
            ckKey[9, 5].Visibility = Visibility.Visible;

            ckKey[10, 5].Width = 23;
            Canvas.SetLeft(ckKey[10, 5], 754);
            Canvas.SetTop(ckKey[10, 5], top_buffer);
            ckKey[10, 5].Visibility = Visibility.Visible;

            // The last three cells (790, 815, 840) get no Width here, so they keep whatever width
            // they already had. They line up with the 791/817/842 column group used in the first
            // three bands.
            Canvas.SetLeft(ckKey[10, 6], 790);
            Canvas.SetTop(ckKey[10, 6], top_buffer);
            ckKey[10, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[11, 5], 815);
            Canvas.SetTop(ckKey[11, 5], top_buffer);
            ckKey[11, 5].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[11, 4], 840);
            Canvas.SetTop(ckKey[11, 4], top_buffer);
            ckKey[11, 4].Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Lays out the top band. Only Left and Top are set, never Width, so each control keeps its
        /// existing size.
        /// </summary>
        void SetKeyCoordinates_Row1_105()
        {
            // 36 units above the next band at 141, the largest vertical gap between any two bands.
            int row = 105;
            Canvas.SetLeft(ckKey[0, 0], 409);
            Canvas.SetTop(ckKey[0, 0], row);
            ckKey[0, 0].Visibility = Visibility.Visible;
            // Leaving 409 for the first cell, the next cells step 25 apart (460, 485, 510, 535).
            // The 51-unit jump from 409 to 460 and the 37-unit jump from 535 to 572 separate
            // groups of cells.
            Canvas.SetLeft(ckKey[1, 0], 460);
            Canvas.SetTop(ckKey[1, 0], row);
            ckKey[1, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[2, 0], 485);
            Canvas.SetTop(ckKey[2, 0], row);
            ckKey[2, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[3, 0], 510);
            Canvas.SetTop(ckKey[3, 0], row);
            ckKey[3, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[4, 0], 535);
            Canvas.SetTop(ckKey[4, 0], row);
            ckKey[4, 0].Visibility = Visibility.Visible;
            // Second group of four at 572, 597, 622 and 646. The following group starts at 683
            // after another wide jump.
            Canvas.SetLeft(ckKey[5, 0], 572);
            Canvas.SetTop(ckKey[5, 0], row);
            ckKey[5, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[6, 0], 597);
            Canvas.SetTop(ckKey[6, 0], row);
            ckKey[6, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[7, 0], 622);
            Canvas.SetTop(ckKey[7, 0], row);
            ckKey[7, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[8, 0], 646);
            Canvas.SetTop(ckKey[8, 0], row);
            ckKey[8, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[9, 0], 683);
            Canvas.SetTop(ckKey[9, 0], row);
            ckKey[9, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[10, 0], 709);
            Canvas.SetTop(ckKey[10, 0], row);
            ckKey[10, 0].Visibility = Visibility.Visible;
            // The band mixes array indexes: after [10,0] it continues with [5,6] and [5,7] at 734
            // and 759, then returns to column 11. Array position therefore does not follow
            // left-to-right order.
            Canvas.SetLeft(ckKey[5, 6], 734);
            Canvas.SetTop(ckKey[5, 6], row);
            ckKey[5, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[5, 7], 759);
            Canvas.SetTop(ckKey[5, 7], row);
            ckKey[5, 7].Visibility = Visibility.Visible;
            // Three cells at 791, 817 and 842 form a separate group on the right. The next two
            // bands reuse the same three lefts.
            Canvas.SetLeft(ckKey[11, 0], 791);
            Canvas.SetTop(ckKey[11, 0], row);
            ckKey[11, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[11, 1], 817);
            Canvas.SetTop(ckKey[11, 1], row);
            ckKey[11, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[11, 2], 842);
            Canvas.SetTop(ckKey[11, 2], row);
            ckKey[11, 2].Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Lays out the band at top 141, starting with [0,1] and then two cells from index 6 and 7
        /// before the [1..10,1] run.
        /// </summary>
        void SetKeyCoordinates_Row2_105()
        {

            // The row variable holds 141, not the 105 that appears in the method name, so each
            // cell here sits 36 below the first band.
            int row = 141;
            Canvas.SetLeft(ckKey[0, 1], 409);
            Canvas.SetTop(ckKey[0, 1], row);
            ckKey[0, 1].Visibility = Visibility.Visible;

            // [0,6] and [0,7] sit between [0,1] at 409 and [1,1] at 485, at 437 and 462.
            Canvas.SetLeft(ckKey[0, 6], 437);
            Canvas.SetTop(ckKey[0, 6], row);
            ckKey[0, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[0, 7], 462);
            Canvas.SetTop(ckKey[0, 7], row);
            ckKey[0, 7].Visibility = Visibility.Visible;


            Canvas.SetLeft(ckKey[1, 1], 485);
            Canvas.SetTop(ckKey[1, 1], row);
            ckKey[1, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[2, 1], 510);
            Canvas.SetTop(ckKey[2, 1], row);
            ckKey[2, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[3, 1], 535);
            Canvas.SetTop(ckKey[3, 1], row);
            ckKey[3, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[4, 1], 560);
            Canvas.SetTop(ckKey[4, 1], row);
            ckKey[4, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[5, 1], 585);
            Canvas.SetTop(ckKey[5, 1], row);
            ckKey[5, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[6, 1], 610);
            Canvas.SetTop(ckKey[6, 1], row);
            ckKey[6, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[7, 1], 633);
            Canvas.SetTop(ckKey[7, 1], row);
            ckKey[7, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[8, 1], 659);
            Canvas.SetTop(ckKey[8, 1], row);
            ckKey[8, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[9, 1], 684);
            Canvas.SetTop(ckKey[9, 1], row);
            ckKey[9, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[10, 1], 709);
            Canvas.SetTop(ckKey[10, 1], row);
            ckKey[10, 1].Visibility = Visibility.Visible;

            // Widened to 44, so from 732 it reaches 776 and fills the space up to the right-hand
            // group at 791.
            ckKey[6, 7].Width = 44;
            Canvas.SetLeft(ckKey[6, 7], 732);
            Canvas.SetTop(ckKey[6, 7], row);
            ckKey[6, 7].Visibility = Visibility.Visible;

            // Same 791/817/842 lefts as the right-hand group in the first band, so these cells
            // stack in columns.
            Canvas.SetLeft(ckKey[8, 6], 791);
            Canvas.SetTop(ckKey[8, 6], row);
            ckKey[8, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[9, 6], 817);
            Canvas.SetTop(ckKey[9, 6], row);
            ckKey[9, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[11, 6], 842);
            Canvas.SetTop(ckKey[11, 6], row);
            ckKey[11, 6].Visibility = Visibility.Visible;

        }
        /// <summary>
        /// Lays out the band at top 163, only 22 below the band above. It also gives one cell a
        /// taller size and a different style.
        /// </summary>
        void SetKeyCoordinates_Row3_105()
        {
            int row = 163;

            // Width 30 at 409 ends at 439. The inserted [1,6] then starts at 448.
            ckKey[0, 2].Width = 30;
            Canvas.SetLeft(ckKey[0, 2], 409);
            Canvas.SetTop(ckKey[0, 2], row);
            ckKey[0, 2].Visibility = Visibility.Visible;

            // As in the band above, the index 6 and 7 cells for this row go right after the first
            // cell, here at 448 and 472.
            Canvas.SetLeft(ckKey[1, 6], 448);
            Canvas.SetTop(ckKey[1, 6], row);
            ckKey[1, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[1, 7], 472);
            Canvas.SetTop(ckKey[1, 7], row);
            ckKey[1, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[1, 2], 498);
            Canvas.SetTop(ckKey[1, 2], row);
            ckKey[1, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[2, 2], 523);
            Canvas.SetTop(ckKey[2, 2], row);
            ckKey[2, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[3, 2], 546);
            Canvas.SetTop(ckKey[3, 2], row);
            ckKey[3, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[4, 2], 571);
            Canvas.SetTop(ckKey[4, 2], row);
            ckKey[4, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[5, 2], 596);
            Canvas.SetTop(ckKey[5, 2], row);
            ckKey[5, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[6, 2], 621);
            Canvas.SetTop(ckKey[6, 2], row);
            ckKey[6, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[7, 2], 645);
            Canvas.SetTop(ckKey[7, 2], row);
            ckKey[7, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[8, 2], 671);
            Canvas.SetTop(ckKey[8, 2], row);
            ckKey[8, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[9, 2], 699);
            Canvas.SetTop(ckKey[9, 2], row);
            ckKey[9, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[10, 2], 722);
            Canvas.SetTop(ckKey[10, 2], row);
            ckKey[10, 2].Visibility = Visibility.Visible;

            // Height 44 from top 163 reaches 207, past the next band's top at 189, so this cell
            // spans two bands. The next band places nothing to the right of 728, leaving room
            // under it.
            ckKey[7, 7].Width = 28;
            ckKey[7, 7].Height = 44;
            // FindResource searches the element tree and then application resources, and throws if
            // the key is not found. The as cast yields null if the resource is not a Style.
            ckKey[7, 7].Style = FindResource("CheckBoxStyle_14x17_Custom_Rectangle_105Key_Enter") as Style;
            Canvas.SetLeft(ckKey[7, 7], 744);
            Canvas.SetTop(ckKey[7, 7], row);
            ckKey[7, 7].Visibility = Visibility.Visible;

            // Right-hand group again at 791, 817 and 842, matching the columns of the two bands
            // above.
            Canvas.SetLeft(ckKey[8, 7], 791);
            Canvas.SetTop(ckKey[8, 7], row);
            ckKey[8, 7].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[9, 7], 817);
            Canvas.SetTop(ckKey[9, 7], row);
            ckKey[9, 7].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[11, 7], 842);
            Canvas.SetTop(ckKey[11, 7], row);
            ckKey[11, 7].Visibility = Visibility.Visible;

        }
        /// <summary>
        /// Lays out the band at top 189. It has no cells in the right-hand group, and its rightmost
        /// cell is [10,3] at 728.
        /// </summary>
        void SetKeyCoordinates_Row4_105()
        {
            int row = 189;

            // Width 36 at 409 ends at 445. The next cell starts at 453.
            ckKey[0, 3].Width = 36;
            Canvas.SetLeft(ckKey[0, 3], 409);
            Canvas.SetTop(ckKey[0, 3], row);
            ckKey[0, 3].Visibility = Visibility.Visible;


            // Index 6 and 7 cells again follow the first cell, at 453 and 478, before the
            // [1..10,3] run resumes at 504.
            Canvas.SetLeft(ckKey[2, 6], 453);
            Canvas.SetTop(ckKey[2, 6], row);
            ckKey[2, 6].Visibility = Visibility.Visible;


            Canvas.SetLeft(ckKey[2, 7], 478);
            Canvas.SetTop(ckKey[2, 7], row);
            ckKey[2, 7].Visibility = Visibility.Visible;

            // Steps here alternate between 23 and 26 units (504, 527, 553, 578, 602), so each left
            // is set by hand rather than computed from a fixed stride.
            Canvas.SetLeft(ckKey[1, 3], 504);
            Canvas.SetTop(ckKey[1, 3], row);
            ckKey[1, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[2, 3], 527);
            Canvas.SetTop(ckKey[2, 3], row);
            ckKey[2, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[3, 3], 553);
            Canvas.SetTop(ckKey[3, 3], row);
            ckKey[3, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[4, 3], 578);
            Canvas.SetTop(ckKey[4, 3], row);
            ckKey[4, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[5, 3], 602);
            Canvas.SetTop(ckKey[5, 3], row);
            ckKey[5, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[6, 3], 627);
            Canvas.SetTop(ckKey[6, 3], row);
            ckKey[6, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[7, 3], 652);
            Canvas.SetTop(ckKey[7, 3], row);
            ckKey[7, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[8, 3], 677);
            Canvas.SetTop(ckKey[8, 3], row);
            ckKey[8, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[9, 3], 703);
            Canvas.SetTop(ckKey[9, 3], row);
            ckKey[9, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[10, 3], 728);
            Canvas.SetTop(ckKey[10, 3], row);
            ckKey[10, 3].Visibility = Visibility.Visible;

        }
        /// <summary>
        /// Lays out the band at top 214. It uses two column-5 cells, [1,4] then [1,5], before
        /// continuing with [2,4], and it skips [9,4].
        /// </summary>
        void SetKeyCoordinates_Row5_105()
        {
            int row = 214;

            // Width 24 at 409 ends at 433. The inserted [3,6] starts at 442.
            ckKey[0, 4].Width = 24;
            Canvas.SetLeft(ckKey[0, 4], 409);
            Canvas.SetTop(ckKey[0, 4], row);
            ckKey[0, 4].Visibility = Visibility.Visible;

            // [3,6] and [3,7] fill 442 and 467, matching the pattern in the three bands above,
            // where index 6 and 7 cells follow the first cell.
            Canvas.SetLeft(ckKey[3, 6], 442);
            Canvas.SetTop(ckKey[3, 6], row);
            ckKey[3, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[3, 7], 467);
            Canvas.SetTop(ckKey[3, 7], row);
            ckKey[3, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[1, 4], 493);
            Canvas.SetTop(ckKey[1, 4], row);
            ckKey[1, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[1, 5], 518);
            Canvas.SetTop(ckKey[1, 5], row);
            ckKey[1, 5].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[2, 4], 541);
            Canvas.SetTop(ckKey[2, 4], row);
            ckKey[2, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[3, 4], 566);
            Canvas.SetTop(ckKey[3, 4], row);
            ckKey[3, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[4, 4], 591);
            Canvas.SetTop(ckKey[4, 4], row);
            ckKey[4, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[5, 4], 616);
            Canvas.SetTop(ckKey[5, 4], row);
            ckKey[5, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[6, 4], 640);
            Canvas.SetTop(ckKey[6, 4], row);
            ckKey[6, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[7, 4], 666);
            Canvas.SetTop(ckKey[7, 4], row);
            ckKey[7, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[8, 4], 691);
            Canvas.SetTop(ckKey[8, 4], row);
            ckKey[8, 4].Visibility = Visibility.Visible;
            // Widened to 62, so from 715 it ends at 777, close to where the 44-wide [6,7] ends
            // (776) two bands up.
            ckKey[10, 4].Width = 62;
            Canvas.SetLeft(ckKey[10, 4], 715);
            Canvas.SetTop(ckKey[10, 4], row);
            ckKey[10, 4].Visibility = Visibility.Visible;

            // The only right-hand-group cell in this band, at 817, the middle column of the
            // 791/817/842 group.
            Canvas.SetLeft(ckKey[10, 7], 817);
            Canvas.SetTop(ckKey[10, 7], row);
            ckKey[10, 7].Visibility = Visibility.Visible;

        }
    }
}
