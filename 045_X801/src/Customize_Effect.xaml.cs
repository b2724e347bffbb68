/*
 * Builds two parts of the effect-customization view: five brushes for the ripple color-pattern
 * controls, and a grid of checkbox keys on MainCanvas laid out to mimic a keyboard.
 * MakeColorPattern_Ripple fills linearBrush_Ripple and paints each pattern control's templated
 * "Rect" with one of its brushes. MakeKey creates a COL-by-8 matrix of hidden, styled checkboxes,
 * sets the matching m_byteSelectEffectArray cell to 0xFE, and routes both check and uncheck to
 * OnCheck. The SetKeyCoordinates_Row methods then move chosen matrix cells to fixed pixel
 * coordinates and unhide them. A key's matrix index does not follow its place on screen, so each
 * Row method maps cells one by one. MakeKey must run before any Row method, because those methods
 * read the cells it allocates.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace X801
{
    /// <summary>
    /// Customize_Effect.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        #region 13. Color Picker
        /// <summary>
        /// ApplyTemplate is called on each of the five pattern controls first, so that each
        /// template tree exists and Template.FindName can return its "Rect" part before the first
        /// layout pass. Without it the lookup could come back empty, and the null checks below
        /// would then skip the fill without any error.
        /// </summary>
        private void MakeColorPattern_Ripple()
        {
            cbColorPattern_Ripple.BorderBrush = new SolidColorBrush(Colors.Black);
            cbColorPattern00_Ripple.ApplyTemplate();
            cbColorPattern01_Ripple.ApplyTemplate();
            cbColorPattern02_Ripple.ApplyTemplate();
            cbColorPattern03_Ripple.ApplyTemplate();
            cbColorPattern04_Ripple.ApplyTemplate();

            // loop for Ripple
            for (int i = 0; i < linearBrush_Ripple.Length; i++)
            {
                // Every slot gets a fresh brush, so the stops added below start from an empty
                // collection. Indices 0 to 4 are used, so the array needs at least five entries.
                // The brushes keep LinearGradientBrush's default start (0,0) and end (1,1), so
                // colors run diagonally across each rectangle.
                linearBrush_Ripple[i] = new LinearGradientBrush();
            }

            // A brush with one stop has only one color, so the first swatch renders as a solid
            // fill.
            linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb(0xe0, 0x0, 0x19), 0));
            // rect is a shared field that is reused for each lookup. If the template has no
            // element named "Rect", or that element is not a Rectangle, the as cast yields null.
            // That swatch then keeps its template fill, although its brush is still built.
            rect = cbColorPattern00_Ripple.Template.FindName("Rect", cbColorPattern00_Ripple) as Rectangle;
            if (rect != null) rect.Fill = linearBrush_Ripple[0];

            // Two stops blend from the offset-0 color at the start corner to the offset-1 color at
            // the opposite corner.
            linearBrush_Ripple[1].GradientStops.Add(new GradientStop(Color.FromRgb(0xe0, 0x0, 0x19), 0));
            linearBrush_Ripple[1].GradientStops.Add(new GradientStop(Color.FromRgb(0x03, 0x5e, 0x16), 1));
            rect = cbColorPattern01_Ripple.Template.FindName("Rect", cbColorPattern01_Ripple) as Rectangle;
            if (rect != null) rect.Fill = linearBrush_Ripple[1];


            linearBrush_Ripple[2].GradientStops.Add(new GradientStop(Color.FromRgb(0x0d, 0x0, 0xaf), 0));
            // The middle stop at 0.28 makes the first blend cover 28% of the diagonal and the
            // second blend the remaining 72%.
            linearBrush_Ripple[2].GradientStops.Add(new GradientStop(Color.FromRgb(0xff, 0x04, 0x00), 0.28));
            linearBrush_Ripple[2].GradientStops.Add(new GradientStop(Color.FromRgb(0xff, 0xf8, 0x00), 1));
            rect = cbColorPattern02_Ripple.Template.FindName("Rect", cbColorPattern02_Ripple) as Rectangle;
            if (rect != null) rect.Fill = linearBrush_Ripple[2];

            linearBrush_Ripple[3].GradientStops.Add(new GradientStop(Color.FromRgb(0xf9, 0xe6, 0x00), 0));
            // Four stops split the gradient into bands 0.26, 0.22 and 0.52 of the length wide.
            linearBrush_Ripple[3].GradientStops.Add(new GradientStop(Color.FromRgb(0x70, 0x19, 0x6b), 0.26));
            linearBrush_Ripple[3].GradientStops.Add(new GradientStop(Color.FromRgb(0xfb, 0x7c, 0x01), 0.48));
            linearBrush_Ripple[3].GradientStops.Add(new GradientStop(Color.FromRgb(0x00, 0x28, 0x74), 1));
            rect = cbColorPattern03_Ripple.Template.FindName("Rect", cbColorPattern03_Ripple) as Rectangle;
            if (rect != null) rect.Fill = linearBrush_Ripple[3];

            linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb(0xff, 0x00, 0x010), 0));
            // Seven stops sit in steps of 0.17 (0, 0.17, 0.34, 0.51, 0.68, 0.85), with the final
            // stop at 1. The first five bands are therefore equal and the last is 0.15 wide.
            linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb(0xe8, 0x00, 0xff), 0.17));
            linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb(0x00, 0x02, 0xff), 0.34));
            linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb(0x00, 0xff, 0xf9), 0.51));
            linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb(0x00, 0xff, 0x08), 0.68));
            linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb(0xe9, 0xff, 0x00), 0.85));
            linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb(0xff, 0x14, 0x00), 1));
            rect = cbColorPattern04_Ripple.Template.FindName("Rect", cbColorPattern04_Ripple) as Rectangle;
            if (rect != null) rect.Fill = linearBrush_Ripple[4];
        }
        #endregion

        #region 18. Mimic Key Coordinates

        /// <summary>
        /// Builds every cell of the key matrix and leaves each one hidden. A key becomes visible
        /// only when a SetKeyCoordinates_Row method shows it, so any cell never placed stays hidden
        /// on the canvas. The Row methods index column 11, so COL must be at least 12; otherwise
        /// those cells are never created and the lookups throw a NullReferenceException.
        /// </summary>
        private void MakeKey()
        {
            // i is the matrix column and j the matrix row. The row bound is fixed at 8, while the
            // column bound comes from COL.
            for (int i = 0; i < COL; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    ckKey[i, j] = new CheckBox();
                    // FindResource throws if the style key is not found in the resources in scope,
                    // so construction stops at the first key.
                    ckKey[i, j].Style = FindResource("CheckBoxStyle_14x17_Custom_Rectangle") as Style;
                    ckKey[i, j].Visibility = Visibility.Hidden; // hide all keys
                    ckKey[i, j].Checked += OnCheck; // when this key is checked
                    ckKey[i, j].Unchecked += OnCheck; // when this key is unchecked
                    ckKey[i, j].IsChecked = false; // set key checked to false
                    ckKey[i, j].IsEnabled = true;
                    // Each cell of m_byteSelectEffectArray is set to 0xFE here, for placed and
                    // hidden keys alike, so the array matches ckKey cell for cell from the start.
                    m_byteSelectEffectArray[i, j] = 0xFE;
                    // Applying the template now builds each checkbox's visual tree before its
                    // first layout pass. Code that looks up template parts early can then find
                    // them.
                    ckKey[i, j].ApplyTemplate(); 
                    // Keys join MainCanvas only here, in column-major order. The Row methods only
                    // move and show them and never add them again.
                    MainCanvas.Children.Add(ckKey[i, j]);
                }
            }
        }

        /// <summary>
        /// Lays out the top row at Top 91. Left positions mostly step by about 31 px (481, 512,
        /// 544, 575), with larger jumps (419 to 481, 575 to 621, 715 to 761) that split the row
        /// into groups. The matrix cells run through columns 0 to 10 of row 0 and then continue
        /// with [5,6] and [5,7], so screen order and matrix order differ.
        /// </summary>
        private void SetKeyCoordinates_Row1()
        {
            int Top = 91;
            // Only this key of the row gets an explicit width of 20. The others keep the width
            // their style gives.
            ckKey[0, 0].Width = 20;
            Canvas.SetLeft(ckKey[0, 0], 419);
            Canvas.SetTop(ckKey[0, 0], Top);
            ckKey[0, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[1, 0], 481);
            Canvas.SetTop(ckKey[1, 0], Top);
            ckKey[1, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[2, 0], 512);
            Canvas.SetTop(ckKey[2, 0], Top);
            ckKey[2, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[3, 0], 544);
            Canvas.SetTop(ckKey[3, 0], Top);
            ckKey[3, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[4, 0], 575);
            Canvas.SetTop(ckKey[4, 0], Top);
            ckKey[4, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[5, 0], 621);
            Canvas.SetTop(ckKey[5, 0], Top);
            ckKey[5, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[6, 0], 653);
            Canvas.SetTop(ckKey[6, 0], Top);
            ckKey[6, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[7, 0], 684);
            Canvas.SetTop(ckKey[7, 0], Top);
            ckKey[7, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[8, 0], 715);
            Canvas.SetTop(ckKey[8, 0], Top);
            ckKey[8, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[9, 0], 761);
            Canvas.SetTop(ckKey[9, 0], Top);
            ckKey[9, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[10, 0], 793);
            Canvas.SetTop(ckKey[10, 0], Top);
            ckKey[10, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[5, 6], 824);
            Canvas.SetTop(ckKey[5, 6], Top);
            ckKey[5, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[5, 7], 856);
            Canvas.SetTop(ckKey[5, 7], Top);
            ckKey[5, 7].Visibility = Visibility.Visible;

            // The column-11 cells of rows 0 to 2 get coordinates, but their Visibility is left as
            // MakeKey set it, so they stay hidden. Their left values (776, 802, 827) fall among
            // keys already shown in this row.
            Canvas.SetLeft(ckKey[11, 0], 776);
            Canvas.SetTop(ckKey[11, 0], Top);
            Canvas.SetLeft(ckKey[11, 1], 802);
            Canvas.SetTop(ckKey[11, 1], Top);
            Canvas.SetLeft(ckKey[11, 2], 827);
            Canvas.SetTop(ckKey[11, 2], Top);
        }
        /// <summary>
        /// Places the second row at Top 130, 39 px below the first. Rows 3 to 5 then follow in 28
        /// px steps (158, 186, 214). On screen, cells [0,6] and [0,7] sit between [0,1] and [1,1],
        /// so screen order follows the layout rather than the matrix.
        /// </summary>
        private void SetKeyCoordinates_Row2()
        {
            int Top = 130;
            Canvas.SetLeft(ckKey[0, 1], 419);
            Canvas.SetTop(ckKey[0, 1], Top);
            ckKey[0, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[0, 6], 450);
            Canvas.SetTop(ckKey[0, 6], Top);
            ckKey[0, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[0, 7], 481);
            Canvas.SetTop(ckKey[0, 7], Top);
            ckKey[0, 7].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[1, 1], 512);
            Canvas.SetTop(ckKey[1, 1], Top);
            ckKey[1, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[2, 1], 544);
            Canvas.SetTop(ckKey[2, 1], Top);
            ckKey[2, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[3, 1], 575);
            Canvas.SetTop(ckKey[3, 1], Top);
            ckKey[3, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[4, 1], 606);
            Canvas.SetTop(ckKey[4, 1], Top);
            ckKey[4, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[5, 1], 637);
            Canvas.SetTop(ckKey[5, 1], Top);
            ckKey[5, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[6, 1], 668);
            Canvas.SetTop(ckKey[6, 1], Top);
            ckKey[6, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[7, 1], 700);
            Canvas.SetTop(ckKey[7, 1], Top);
            ckKey[7, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[8, 1], 730);
            Canvas.SetTop(ckKey[8, 1], Top);
            ckKey[8, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[9, 1], 761);
            Canvas.SetTop(ckKey[9, 1], Top);
            ckKey[9, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[10, 1], 793);
            Canvas.SetTop(ckKey[10, 1], Top);
            ckKey[10, 1].Visibility = Visibility.Visible;
            // Width 47 from Left 824 puts this key's right edge at 871. The wide keys on the next
            // rows end at the same place (839+32 and 815+56) or one pixel further (800+72), which
            // keeps the right edge of the main block even.
            ckKey[6, 7].Width = 47;
            Canvas.SetLeft(ckKey[6, 7], 824);
            Canvas.SetTop(ckKey[6, 7], Top);
            ckKey[6, 7].Visibility = Visibility.Visible; // show key for back space 1
            // The last three keys of the row start a separate block at 898, 929 and 960, about 31
            // px apart. Rows 3 and 5 reuse these same left positions.
            Canvas.SetLeft(ckKey[8, 6], 898);
            Canvas.SetTop(ckKey[8, 6], Top);
            ckKey[8, 6].Visibility = Visibility.Visible; // show key for home
            Canvas.SetLeft(ckKey[9, 6], 929);
            Canvas.SetTop(ckKey[9, 6], Top);
            ckKey[9, 6].Visibility = Visibility.Visible; // show key for PAGEUP
            Canvas.SetLeft(ckKey[11, 6], 960);
            Canvas.SetTop(ckKey[11, 6], Top);
            ckKey[11, 6].Visibility = Visibility.Visible; // show key for NUMLOCK
        }
        /// <summary>
        /// Places the third row at Top 158. The first key is widened, and the letter keys start
        /// after it with the same ~31 px pitch as the rows above.
        /// </summary>
        private void SetKeyCoordinates_Row3()
        {
            int Top = 158;
            // Width 32 from Left 419 ends this key at 451, and the next key starts at 466. The
            // first-key widths of 32, 40 and 56 on rows 3 to 5 push their next keys to 466, 474
            // and 489, which gives the stagger between rows.
            ckKey[0, 2].Width = 32;
            Canvas.SetLeft(ckKey[0, 2], 419);
            Canvas.SetTop(ckKey[0, 2], Top);
            ckKey[0, 2].Visibility = Visibility.Visible; // show key for tab
            Canvas.SetLeft(ckKey[1, 6], 466);
            Canvas.SetTop(ckKey[1, 6], Top);
            ckKey[1, 6].Visibility = Visibility.Visible; // show key for Q
            Canvas.SetLeft(ckKey[1, 7], 497);
            Canvas.SetTop(ckKey[1, 7], Top);
            ckKey[1, 7].Visibility = Visibility.Visible; // show key for W
            Canvas.SetLeft(ckKey[1, 2], 528);
            Canvas.SetTop(ckKey[1, 2], Top);
            ckKey[1, 2].Visibility = Visibility.Visible; // show key for E
            Canvas.SetLeft(ckKey[2, 2], 559);
            Canvas.SetTop(ckKey[2, 2], Top);
            ckKey[2, 2].Visibility = Visibility.Visible; // show key for R
            Canvas.SetLeft(ckKey[3, 2], 590);
            Canvas.SetTop(ckKey[3, 2], Top);
            ckKey[3, 2].Visibility = Visibility.Visible; // show key for T
            Canvas.SetLeft(ckKey[4, 2], 621);
            Canvas.SetTop(ckKey[4, 2], Top);
            ckKey[4, 2].Visibility = Visibility.Visible; // show key for Y
            Canvas.SetLeft(ckKey[5, 2], 653);
            Canvas.SetTop(ckKey[5, 2], Top);
            ckKey[5, 2].Visibility = Visibility.Visible; // show key for U
            Canvas.SetLeft(ckKey[6, 2], 684);
            Canvas.SetTop(ckKey[6, 2], Top);
            ckKey[6, 2].Visibility = Visibility.Visible; // show key for I
            Canvas.SetLeft(ckKey[7, 2], 714);
            Canvas.SetTop(ckKey[7, 2], Top);
            ckKey[7, 2].Visibility = Visibility.Visible; // show key for O
            Canvas.SetLeft(ckKey[8, 2], 746);
            Canvas.SetTop(ckKey[8, 2], Top);
            ckKey[8, 2].Visibility = Visibility.Visible; // show key for P
            Canvas.SetLeft(ckKey[9, 2], 777);
            Canvas.SetTop(ckKey[9, 2], Top);
            ckKey[9, 2].Visibility = Visibility.Visible; // show key for [
            Canvas.SetLeft(ckKey[10, 2], 808);
            Canvas.SetTop(ckKey[10, 2], Top);
            ckKey[10, 2].Visibility = Visibility.Visible; // show key for ]
            // This second width-32 key starts at 839 and so ends at 871, level with the wide key
            // on the row above.
            ckKey[7, 6].Width = 32;
            Canvas.SetLeft(ckKey[7, 6], 839);
            Canvas.SetTop(ckKey[7, 6], Top);
            ckKey[7, 6].Visibility = Visibility.Visible;
            // These three keys use the same 898, 929 and 960 left positions as the separate block
            // on row 2, so they line up under it.
            Canvas.SetLeft(ckKey[8, 7], 898);
            Canvas.SetTop(ckKey[8, 7], Top);
            ckKey[8, 7].Visibility = Visibility.Visible; // show key for 7
            Canvas.SetLeft(ckKey[9, 7], 929);
            Canvas.SetTop(ckKey[9, 7], Top);
            ckKey[9, 7].Visibility = Visibility.Visible; // show key for 8
            Canvas.SetLeft(ckKey[11, 7], 960);
            Canvas.SetTop(ckKey[11, 7], Top);
            ckKey[11, 7].Visibility = Visibility.Visible; // show key for 9

        }
        /// <summary>
        /// Places the fourth row at Top 186, with a 40 px first key and a 56 px key closing the
        /// row.
        /// </summary>
        private void SetKeyCoordinates_Row4()
        {
            int Top = 186;
            // Width 40 from Left 419 ends at 459. The next key starts at 474, 8 px to the right of
            // the row above.
            ckKey[0, 3].Width = 40;
            Canvas.SetLeft(ckKey[0, 3], 419);
            Canvas.SetTop(ckKey[0, 3], Top);
            ckKey[0, 3].Visibility = Visibility.Visible; // show key for capslock
            Canvas.SetLeft(ckKey[2, 6], 474);
            Canvas.SetTop(ckKey[2, 6], Top);
            ckKey[2, 6].Visibility = Visibility.Visible; // show key for A
            Canvas.SetLeft(ckKey[2, 7], 505);
            Canvas.SetTop(ckKey[2, 7], Top);
            ckKey[2, 7].Visibility = Visibility.Visible; // show key for  S
            Canvas.SetLeft(ckKey[1, 3], 535);
            Canvas.SetTop(ckKey[1, 3], Top);
            ckKey[1, 3].Visibility = Visibility.Visible; // show key for D
            Canvas.SetLeft(ckKey[2, 3], 567);
            Canvas.SetTop(ckKey[2, 3], Top);
            ckKey[2, 3].Visibility = Visibility.Visible; // show key for F
            Canvas.SetLeft(ckKey[3, 3], 598);
            Canvas.SetTop(ckKey[3, 3], Top);
            ckKey[3, 3].Visibility = Visibility.Visible; // show key for G
            Canvas.SetLeft(ckKey[4, 3], 629);
            Canvas.SetTop(ckKey[4, 3], Top);
            ckKey[4, 3].Visibility = Visibility.Visible; // show key for H
            Canvas.SetLeft(ckKey[5, 3], 660);
            Canvas.SetTop(ckKey[5, 3], Top);
            ckKey[5, 3].Visibility = Visibility.Visible; // show key for  J
            Canvas.SetLeft(ckKey[6, 3], 691);
            Canvas.SetTop(ckKey[6, 3], Top);
            ckKey[6, 3].Visibility = Visibility.Visible; // show key for  K
            Canvas.SetLeft(ckKey[7, 3], 723);
            Canvas.SetTop(ckKey[7, 3], Top);
            ckKey[7, 3].Visibility = Visibility.Visible; // show key for  L
            Canvas.SetLeft(ckKey[8, 3], 754);
            Canvas.SetTop(ckKey[8, 3], Top);
            ckKey[8, 3].Visibility = Visibility.Visible; // show key for ;
            Canvas.SetLeft(ckKey[9, 3], 785);
            Canvas.SetTop(ckKey[9, 3], Top);
            ckKey[9, 3].Visibility = Visibility.Visible;
            // The style is set again from the same resource key MakeKey used, and the width and
            // height are set explicitly. Width 56 from Left 815 ends at 871, matching the right
            // edge of the wide keys above.
            ckKey[7, 7].Width = 56;
            ckKey[7, 7].Height = 17;
            ckKey[7, 7].Style = FindResource("CheckBoxStyle_14x17_Custom_Rectangle") as Style;
            Canvas.SetLeft(ckKey[7, 7], 815);
            Canvas.SetTop(ckKey[7, 7], Top);
            ckKey[7, 7].Visibility = Visibility.Visible; // show key for enter
        }

        /// <summary>
        /// Places the fifth row at Top 214, between a 56 px key on the left and a 72 px key on the
        /// right.
        /// </summary>
        private void SetKeyCoordinates_Row5()
        {
            int Top = 214;
            // Width 56 from Left 419 ends at 475, and the next key starts at 489.
            ckKey[0, 4].Width = 56;
            Canvas.SetLeft(ckKey[0, 4], 419);
            Canvas.SetTop(ckKey[0, 4], Top);
            ckKey[0, 4].Visibility = Visibility.Visible; // show left shift
            Canvas.SetLeft(ckKey[3, 7], 489);
            Canvas.SetTop(ckKey[3, 7], Top);
            ckKey[3, 7].Visibility = Visibility.Visible; // show key for Z
            Canvas.SetLeft(ckKey[1, 4], 520);
            Canvas.SetTop(ckKey[1, 4], Top);
            ckKey[1, 4].Visibility = Visibility.Visible; // show key for X
            Canvas.SetLeft(ckKey[1, 5], 551);
            Canvas.SetTop(ckKey[1, 5], Top);
            ckKey[1, 5].Visibility = Visibility.Visible; // show key for C
            Canvas.SetLeft(ckKey[2, 4], 582);
            Canvas.SetTop(ckKey[2, 4], Top);
            ckKey[2, 4].Visibility = Visibility.Visible; // show key for V
            Canvas.SetLeft(ckKey[3, 4], 614);
            Canvas.SetTop(ckKey[3, 4], Top);
            ckKey[3, 4].Visibility = Visibility.Visible; // show key for B
            Canvas.SetLeft(ckKey[4, 4], 645);
            Canvas.SetTop(ckKey[4, 4], Top);
            ckKey[4, 4].Visibility = Visibility.Visible; // show key for N
            Canvas.SetLeft(ckKey[5, 4], 676);
            Canvas.SetTop(ckKey[5, 4], Top);
            ckKey[5, 4].Visibility = Visibility.Visible; // show key for M
            Canvas.SetLeft(ckKey[6, 4], 707);
            Canvas.SetTop(ckKey[6, 4], Top);
            ckKey[6, 4].Visibility = Visibility.Visible; // show key for ,
            Canvas.SetLeft(ckKey[7, 4], 738);
            Canvas.SetTop(ckKey[7, 4], Top);
            ckKey[7, 4].Visibility = Visibility.Visible; // show key for .
            Canvas.SetLeft(ckKey[8, 4], 769);
            Canvas.SetTop(ckKey[8, 4], Top);
            ckKey[8, 4].Visibility = Visibility.Visible; // show key for /
            // Width 72 from Left 800 ends at 872, one pixel past the right edge of the rows above.
            ckKey[10, 4].Width = 72;
            Canvas.SetLeft(ckKey[10, 4], 800);
            Canvas.SetTop(ckKey[10, 4], Top);
            ckKey[10, 4].Visibility = Visibility.Visible; // show key for right shift
            // Only one key of the right-hand block is shown on this row. It sits at 929, under the
            // middle column of the block on rows 2 and 3.
            Canvas.SetLeft(ckKey[10, 7], 929);
            Canvas.SetTop(ckKey[10, 7], Top);
            ckKey[10, 7].Visibility = Visibility.Visible; // show key for 0
        }
        #endregion

    }
}
