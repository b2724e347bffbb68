/*
 * Builds the keyboard layout of checkboxes and the ripple color swatches for the Customize_Effect
 * control. MakeKey creates a COL-by-8 array of hidden checkboxes on MainCanvas, sends both check
 * events to OnCheck and seeds m_byteSelectEffectArray. The five SetKeyCoordinates_Row methods then
 * give some of those cells a canvas position and make them visible, and widen a few. The index [x,
 * y] is not the on-screen column and row: each Row method picks scattered cells, so the link
 * between a cell and its place on screen lives only in these calls. MakeKey must run before any
 * Row method, because they use the ckKey entries it creates.
 */
using System.Resources;
using System.Linq.Expressions;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;

namespace XA02
{
    /// <summary>
    /// Customize_Effect.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Fills linearBrush_Ripple with one gradient per swatch, 00 to 04, and looks up the "Rect"
        /// part in each swatch's template. Each lookup overwrites the shared rect field, so after
        /// this returns rect holds the result for cbColorPattern04_Ripple.
        /// </summary>
        private void MakeColorPattern_Ripple()
        {
            cbColorPattern_Ripple.BorderBrush = new SolidColorBrush(Colors.Black);

            // Template.FindName below returns null until the template has been applied, so the
            // templates are applied before any lookup.
            cbColorPattern00_Ripple.ApplyTemplate();
            cbColorPattern01_Ripple.ApplyTemplate();
            cbColorPattern02_Ripple.ApplyTemplate();
            cbColorPattern03_Ripple.ApplyTemplate();
            cbColorPattern04_Ripple.ApplyTemplate();

            // Every element is replaced, so a second call starts from empty brushes instead of
            // adding more stops to old ones. Indices 0 to 4 are written below, so the array needs
            // at least five elements.
            for (int i = 0; i < linearBrush_Ripple.Length; i++)
                linearBrush_Ripple[i] = new LinearGradientBrush();

            // 00
            linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb(0xe0, 0x00, 0x19), 0.0));

            // Brush 0 has a single stop, so it paints one flat color over the whole area.
            rect = cbColorPattern00_Ripple.Template.FindName("Rect", cbColorPattern00_Ripple) as Rectangle;

            // 01
            linearBrush_Ripple[1].GradientStops.Add(new GradientStop(Color.FromRgb(0xe0, 0x00, 0x19), 0.0));
            // With stops at 0.0 and 1.0, brush 1 blends evenly along the brush axis, which by
            // default runs from the top-left (0,0) to the bottom-right (1,1) of the painted area.
            linearBrush_Ripple[1].GradientStops.Add(new GradientStop(Color.FromRgb(0x03, 0x5e, 0x16), 1.0));

            rect = cbColorPattern01_Ripple.Template.FindName("Rect", cbColorPattern01_Ripple) as Rectangle;

            // 02
            linearBrush_Ripple[2].GradientStops.Add(new GradientStop(Color.FromRgb(0x0d, 0x00, 0xaf), 0.0));
            // Offsets need not be evenly spaced: brush 2 moves from its first to its second color
            // over the first 28% of the axis, and to its third over the remaining 72%.
            linearBrush_Ripple[2].GradientStops.Add(new GradientStop(Color.FromRgb(0xff, 0x04, 0x00), 0.28));
            linearBrush_Ripple[2].GradientStops.Add(new GradientStop(Color.FromRgb(0xff, 0xf8, 0x00), 1.0));

            rect = cbColorPattern02_Ripple.Template.FindName("Rect", cbColorPattern02_Ripple) as Rectangle;

            // 03
            linearBrush_Ripple[3].GradientStops.Add(new GradientStop(Color.FromRgb(0xf9, 0xe6, 0x00), 0.0));
            // Brush 3 changes color at 0, 0.26 and 0.48, so its last blend stretches across more
            // than half the axis, from 0.48 to 1.0.
            linearBrush_Ripple[3].GradientStops.Add(new GradientStop(Color.FromRgb(0x70, 0x19, 0x6b), 0.26));
            linearBrush_Ripple[3].GradientStops.Add(new GradientStop(Color.FromRgb(0xfb, 0x7c, 0x01), 0.48));
            linearBrush_Ripple[3].GradientStops.Add(new GradientStop(Color.FromRgb(0x00, 0x28, 0x74), 1.0));

            rect = cbColorPattern03_Ripple.Template.FindName("Rect", cbColorPattern03_Ripple) as Rectangle;

            // 04
            linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb(0xff, 0x00, 0x10), 0.0));
            // The seven stops of brush 4 are 0.17 apart up to 0.85. The last one is at 1.0, only
            // 0.15 further, since another 0.17 step would land at 1.02, past the end of the 0 to 1
            // range.
            linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb(0xe8, 0x00, 0xff), 0.17));
            linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb(0x00, 0x02, 0xff), 0.34));
            linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb(0x00, 0xff, 0xf9), 0.51));
            linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb(0x00, 0xff, 0x08), 0.68));
            linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb(0xe9, 0xff, 0x00), 0.85));
            linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb(0xff, 0x14, 0x00), 1.0));

            // This is the last lookup, so it is the value rect keeps.
            rect = cbColorPattern04_Ripple.Template.FindName("Rect", cbColorPattern04_Ripple) as Rectangle;
        }

        /// <summary>
        /// Creates every key checkbox, hidden and unchecked, in a COL by 8 grid, and puts each on
        /// MainCanvas. Positions are left to the SetKeyCoordinates_Row methods.
        /// </summary>
        private void MakeKey()
        {
            // The Row methods use x up to 11, so COL must be at least 12. ckKey and
            // m_byteSelectEffectArray must also be allocated with at least COL by 8 cells before
            // this runs.
            for (int x = 0; x < COL; x++)
            {
                // The row count is fixed at 8 here rather than taken from a constant. The Row
                // methods use y up to 7.
                for (int y = 0; y < 8; y++)
                {
                    ckKey[x, y] = new CheckBox();
                    ckKey[x, y].Style = FindResource("CheckBoxStyle_14x17_Custom_Rectangle") as Style;
                    // Every key starts Hidden at the canvas origin. Only keys a Row method places
                    // become visible, so any cell those methods skip can't be seen or clicked.
                    ckKey[x, y].Visibility = System.Windows.Visibility.Hidden;

                    // Checking and unchecking both reach the same handler, so OnCheck has to read
                    // IsChecked to tell which happened.
                    ckKey[x, y].Checked += new RoutedEventHandler(OnCheck);
                    ckKey[x, y].Unchecked += new RoutedEventHandler(OnCheck);

                    // This runs after the handlers are attached. A new CheckBox already defaults
                    // to false, so the value doesn't change and neither event fires.
                    ckKey[x, y].IsChecked = false;
                    ckKey[x, y].IsEnabled = true;

                    // Every cell gets the same starting value 0xfe, whether or not its key is ever
                    // shown.
                    m_byteSelectEffectArray[x, y] = 0xfe;

                    // Applying the template now builds the key's template parts before the canvas
                    // first renders it.
                    ckKey[x, y].ApplyTemplate();

                    // Keys are added in x-major order (all eight y for x = 0, then x = 1, and so
                    // on). Canvas draws later children on top, so this order decides which key
                    // wins where two overlap.
                    MainCanvas.Children.Add(ckKey[x, y]);
                }
            }
        }

        /// <summary>
        /// Places the top row at y = 105. Keys within a group sit about 25 px apart, with larger
        /// jumps between groups, e.g. 388 to 439 (51 px) and 515 to 553 (38 px).
        /// </summary>
        private void SetKeyCoordinates_Row1()
        {
            // The next row is 34 px lower at 139, while rows 2 to 5 step by 25 (139, 164, 189,
            // 214).
            const int top = 105;

            Canvas.SetLeft(ckKey[0, 0], 388);
            Canvas.SetTop(ckKey[0, 0], top);
            ckKey[0, 0].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[1, 0], 439);
            Canvas.SetTop(ckKey[1, 0], top);
            ckKey[1, 0].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[2, 0], 464);
            Canvas.SetTop(ckKey[2, 0], top);
            ckKey[2, 0].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[3, 0], 490);
            Canvas.SetTop(ckKey[3, 0], top);
            ckKey[3, 0].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[4, 0], 515);
            Canvas.SetTop(ckKey[4, 0], top);
            ckKey[4, 0].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[5, 0], 553);
            Canvas.SetTop(ckKey[5, 0], top);
            ckKey[5, 0].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[6, 0], 578);
            Canvas.SetTop(ckKey[6, 0], top);
            ckKey[6, 0].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[7, 0], 603);
            Canvas.SetTop(ckKey[7, 0], top);
            ckKey[7, 0].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[8, 0], 629);
            Canvas.SetTop(ckKey[8, 0], top);
            ckKey[8, 0].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[9, 0], 667);
            Canvas.SetTop(ckKey[9, 0], top);
            ckKey[9, 0].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[10, 0], 692);
            Canvas.SetTop(ckKey[10, 0], top);
            ckKey[10, 0].Visibility = System.Windows.Visibility.Visible;

            // Cells [5, 6] and [5, 7] fall between [10, 0] and [11, 0] on screen, one place where
            // screen order and array order differ.
            Canvas.SetLeft(ckKey[5, 6], 718);
            Canvas.SetTop(ckKey[5, 6], top);
            ckKey[5, 6].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[5, 7], 743);
            Canvas.SetTop(ckKey[5, 7], top);
            ckKey[5, 7].Visibility = System.Windows.Visibility.Visible;

            // A separate group starts at 777, 34 px past 743. Rows 2 and 3 reuse the same x values
            // 777, 803 and 828 for their right-hand keys.
            Canvas.SetLeft(ckKey[11, 0], 777);
            Canvas.SetTop(ckKey[11, 0], top);
            ckKey[11, 0].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[11, 1], 803);
            Canvas.SetTop(ckKey[11, 1], top);
            ckKey[11, 1].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[11, 2], 828);
            Canvas.SetTop(ckKey[11, 2], top);
            ckKey[11, 2].Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Places the second row at y = 139, starting at the same x = 388 as every other row.
        /// </summary>
        private void SetKeyCoordinates_Row2()
        {
            const int top = 139;

            Canvas.SetLeft(ckKey[0, 1], 388);
            Canvas.SetTop(ckKey[0, 1], top);
            ckKey[0, 1].Visibility = System.Windows.Visibility.Visible;

            // [0, 6] and [0, 7] sit between [0, 1] and [1, 1], so one array column feeds three
            // neighboring keys here.
            Canvas.SetLeft(ckKey[0, 6], 413);
            Canvas.SetTop(ckKey[0, 6], top);
            ckKey[0, 6].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[0, 7], 439);
            Canvas.SetTop(ckKey[0, 7], top);
            ckKey[0, 7].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[1, 1], 464);
            Canvas.SetTop(ckKey[1, 1], top);
            ckKey[1, 1].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[2, 1], 489);
            Canvas.SetTop(ckKey[2, 1], top);
            ckKey[2, 1].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[3, 1], 514);
            Canvas.SetTop(ckKey[3, 1], top);
            ckKey[3, 1].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[4, 1], 540);
            Canvas.SetTop(ckKey[4, 1], top);
            ckKey[4, 1].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[5, 1], 565);
            Canvas.SetTop(ckKey[5, 1], top);
            ckKey[5, 1].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[6, 1], 591);
            Canvas.SetTop(ckKey[6, 1], top);
            ckKey[6, 1].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[7, 1], 616);
            Canvas.SetTop(ckKey[7, 1], top);
            ckKey[7, 1].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[8, 1], 641);
            Canvas.SetTop(ckKey[8, 1], top);
            ckKey[8, 1].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[9, 1], 667);
            Canvas.SetTop(ckKey[9, 1], top);
            ckKey[9, 1].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[10, 1], 692);
            Canvas.SetTop(ckKey[10, 1], top);
            ckKey[10, 1].Visibility = System.Windows.Visibility.Visible;

            // A local Width takes precedence over any width the style sets. Its right edge, 719 +
            // 42 = 761, lines up with the wide keys closing rows 3 to 5 (729 + 31 = 760, 712 + 49
            // = 761, 700 + 60 = 760).
            ckKey[6, 7].Width = 42;
            Canvas.SetLeft(ckKey[6, 7], 719);
            Canvas.SetTop(ckKey[6, 7], top);
            ckKey[6, 7].Visibility = System.Windows.Visibility.Visible;

            // The right-hand group here mixes cells from columns 8, 9 and 11.
            Canvas.SetLeft(ckKey[8, 6], 777);
            Canvas.SetTop(ckKey[8, 6], top);
            ckKey[8, 6].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[9, 6], 803);
            Canvas.SetTop(ckKey[9, 6], top);
            ckKey[9, 6].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[11, 6], 828);
            Canvas.SetTop(ckKey[11, 6], top);
            ckKey[11, 6].Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Places the third row at y = 164.
        /// </summary>
        private void SetKeyCoordinates_Row3()
        {
            const int top = 164;

            // With width 30, this key ends at 418, so the next key starts at 426, an 8 px gap
            // rather than the usual 25 px step.
            ckKey[0, 2].Width = 30;
            Canvas.SetLeft(ckKey[0, 2], 388);
            Canvas.SetTop(ckKey[0, 2], top);
            ckKey[0, 2].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[1, 6], 426);
            Canvas.SetTop(ckKey[1, 6], top);
            ckKey[1, 6].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[1, 7], 452);
            Canvas.SetTop(ckKey[1, 7], top);
            ckKey[1, 7].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[1, 2], 477);
            Canvas.SetTop(ckKey[1, 2], top);
            ckKey[1, 2].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[2, 2], 502);
            Canvas.SetTop(ckKey[2, 2], top);
            ckKey[2, 2].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[3, 2], 527);
            Canvas.SetTop(ckKey[3, 2], top);
            ckKey[3, 2].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[4, 2], 553);
            Canvas.SetTop(ckKey[4, 2], top);
            ckKey[4, 2].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[5, 2], 578);
            Canvas.SetTop(ckKey[5, 2], top);
            ckKey[5, 2].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[6, 2], 603);
            Canvas.SetTop(ckKey[6, 2], top);
            ckKey[6, 2].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[7, 2], 628);
            Canvas.SetTop(ckKey[7, 2], top);
            ckKey[7, 2].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[8, 2], 654);
            Canvas.SetTop(ckKey[8, 2], top);
            ckKey[8, 2].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[9, 2], 679);
            Canvas.SetTop(ckKey[9, 2], top);
            ckKey[9, 2].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[10, 2], 704);
            Canvas.SetTop(ckKey[10, 2], top);
            ckKey[10, 2].Visibility = System.Windows.Visibility.Visible;

            // This key spans 729 to 760, ending where the wide keys of the other rows end.
            ckKey[7, 6].Width = 31;
            Canvas.SetLeft(ckKey[7, 6], 729);
            Canvas.SetTop(ckKey[7, 6], top);
            ckKey[7, 6].Visibility = System.Windows.Visibility.Visible;

            // These keys reuse the x values 777, 803 and 828 from rows 1 and 2.
            Canvas.SetLeft(ckKey[8, 7], 777);
            Canvas.SetTop(ckKey[8, 7], top);
            ckKey[8, 7].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[9, 7], 803);
            Canvas.SetTop(ckKey[9, 7], top);
            ckKey[9, 7].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[11, 7], 828);
            Canvas.SetTop(ckKey[11, 7], top);
            ckKey[11, 7].Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Places the fourth row at y = 189. Unlike rows 1 to 3, it has no keys to the right of x =
        /// 761.
        /// </summary>
        private void SetKeyCoordinates_Row4()
        {
            const int top = 189;

            // 388 + 36 = 424, so the next key at 432 again leaves an 8 px gap.
            ckKey[0, 3].Width = 36;
            Canvas.SetLeft(ckKey[0, 3], 388);
            Canvas.SetTop(ckKey[0, 3], top);
            ckKey[0, 3].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[2, 6], 432);
            Canvas.SetTop(ckKey[2, 6], top);
            ckKey[2, 6].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[2, 7], 458);
            Canvas.SetTop(ckKey[2, 7], top);
            ckKey[2, 7].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[1, 3], 483);
            Canvas.SetTop(ckKey[1, 3], top);
            ckKey[1, 3].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[2, 3], 509);
            Canvas.SetTop(ckKey[2, 3], top);
            ckKey[2, 3].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[3, 3], 534);
            Canvas.SetTop(ckKey[3, 3], top);
            ckKey[3, 3].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[4, 3], 559);
            Canvas.SetTop(ckKey[4, 3], top);
            ckKey[4, 3].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[5, 3], 584);
            Canvas.SetTop(ckKey[5, 3], top);
            ckKey[5, 3].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[6, 3], 610);
            Canvas.SetTop(ckKey[6, 3], top);
            ckKey[6, 3].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[7, 3], 635);
            Canvas.SetTop(ckKey[7, 3], top);
            ckKey[7, 3].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[8, 3], 661);
            Canvas.SetTop(ckKey[8, 3], top);
            ckKey[8, 3].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[9, 3], 686);
            Canvas.SetTop(ckKey[9, 3], top);
            ckKey[9, 3].Visibility = System.Windows.Visibility.Visible;

            // Width and Height are set as local values, which take precedence over the style's
            // size setters. The style reassigned here is the one MakeKey already gave every key.
            // The span 712 + 49 = 761 matches the other rows' right edge.
            ckKey[7, 7].Width = 49;
            ckKey[7, 7].Height = 17;
            ckKey[7, 7].Style = FindResource("CheckBoxStyle_14x17_Custom_Rectangle") as Style;
            Canvas.SetLeft(ckKey[7, 7], 712);
            Canvas.SetTop(ckKey[7, 7], top);
            ckKey[7, 7].Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Places the fifth row at y = 214, with a single key in the right-hand area.
        /// </summary>
        private void SetKeyCoordinates_Row5()
        {
            const int top = 214;

            // The widest left key: 388 + 49 = 437, and the next key starts 9 px later at 446.
            ckKey[0, 4].Width = 49;
            Canvas.SetLeft(ckKey[0, 4], 388);
            Canvas.SetTop(ckKey[0, 4], top);
            ckKey[0, 4].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[3, 7], 446);
            Canvas.SetTop(ckKey[3, 7], top);
            ckKey[3, 7].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[1, 4], 471);
            Canvas.SetTop(ckKey[1, 4], top);
            ckKey[1, 4].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[1, 5], 496);
            Canvas.SetTop(ckKey[1, 5], top);
            ckKey[1, 5].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[2, 4], 521);
            Canvas.SetTop(ckKey[2, 4], top);
            ckKey[2, 4].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[3, 4], 547);
            Canvas.SetTop(ckKey[3, 4], top);
            ckKey[3, 4].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[4, 4], 572);
            Canvas.SetTop(ckKey[4, 4], top);
            ckKey[4, 4].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[5, 4], 597);
            Canvas.SetTop(ckKey[5, 4], top);
            ckKey[5, 4].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[6, 4], 623);
            Canvas.SetTop(ckKey[6, 4], top);
            ckKey[6, 4].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[7, 4], 648);
            Canvas.SetTop(ckKey[7, 4], top);
            ckKey[7, 4].Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(ckKey[8, 4], 673);
            Canvas.SetTop(ckKey[8, 4], top);
            ckKey[8, 4].Visibility = System.Windows.Visibility.Visible;

            // This key spans 700 to 760, the widest key in the layout, closing the row at the
            // shared right edge.
            ckKey[10, 4].Width = 60;
            Canvas.SetLeft(ckKey[10, 4], 700);
            Canvas.SetTop(ckKey[10, 4], top);
            ckKey[10, 4].Visibility = System.Windows.Visibility.Visible;

            // The row's only right-hand key sits at 803, the middle of the three x values used in
            // rows 1 to 3.
            Canvas.SetLeft(ckKey[10, 7], 803);
            Canvas.SetTop(ckKey[10, 7], top);
            ckKey[10, 7].Visibility = System.Windows.Visibility.Visible;
        }
    }
}
