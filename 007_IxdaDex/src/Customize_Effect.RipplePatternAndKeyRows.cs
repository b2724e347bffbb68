/*
 * Builds two parts of the effect editor: the five gradient swatches for the ripple colour
 * patterns, and a grid of key checkboxes placed on MainCanvas. The swatch step makes new gradient
 * brushes and paints each onto the element named "Rect" inside a swatch's template. MakeKey
 * creates ckKey as COL by 8 hidden checkboxes that share the OnCheck handler, and resets the
 * matching m_byteSelectEffectArray cells. The five SetKeyCoordinates_Row methods then position a
 * chosen subset of those checkboxes and make them visible, so they must run after MakeKey. Any
 * cell that no row method places stays hidden.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Management;

namespace IxdaDex
{
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Paints the five ripple pattern swatches. The brushes in linearBrush_Ripple are replaced
        /// on every call, so calling this again rebuilds them rather than stacking more gradient
        /// stops onto the old ones.
        /// </summary>
        private void MakeColorPattern_Ripple()
        {
            cbColorPattern_Ripple.BorderBrush = new SolidColorBrush(Colors.Black);

            // The templates must be applied before Template.FindName is called below. Without
            // ApplyTemplate, a swatch that has not been laid out yet has no template tree,
            // FindName finds nothing, and that swatch keeps its default fill.
            cbColorPattern00_Ripple.ApplyTemplate();
            cbColorPattern01_Ripple.ApplyTemplate();
            cbColorPattern02_Ripple.ApplyTemplate();
            cbColorPattern03_Ripple.ApplyTemplate();
            cbColorPattern04_Ripple.ApplyTemplate();

            // Every slot gets a fresh brush. Indexes 0 to 4 are filled below, so the array needs
            // at least five elements or an IndexOutOfRangeException is thrown.
            for (int i = 0; i < linearBrush_Ripple.Length; i++)
                linearBrush_Ripple[i] = new LinearGradientBrush();

            // Brush 0 has a single stop, so it draws as one flat colour. The brushes keep the
            // default LinearGradientBrush StartPoint and EndPoint, so each gradient runs
            // diagonally across its swatch.
            linearBrush_Ripple[0].GradientStops.Add(new GradientStop(Color.FromRgb((byte)224, (byte)0, (byte)25), 0.0));
            // rect is a shared field that each swatch overwrites in turn. If the template has no
            // Rectangle named "Rect", the as-cast gives null and that swatch's fill is skipped
            // silently.
            rect = cbColorPattern00_Ripple.Template.FindName("Rect", cbColorPattern00_Ripple) as Rectangle;
            if (rect != null) rect.Fill = linearBrush_Ripple[0];


            linearBrush_Ripple[1].GradientStops.Add(new GradientStop(Color.FromRgb((byte)224, (byte)0, (byte)25), 0.0));
            linearBrush_Ripple[1].GradientStops.Add(new GradientStop(Color.FromRgb((byte)3, (byte)94, (byte)22), 1.0));
            rect = cbColorPattern01_Ripple.Template.FindName("Rect", cbColorPattern01_Ripple) as Rectangle;
            if (rect != null) rect.Fill = linearBrush_Ripple[1];

            linearBrush_Ripple[2].GradientStops.Add(new GradientStop(Color.FromRgb((byte)13, (byte)0, (byte)175), 0.0));
            linearBrush_Ripple[2].GradientStops.Add(new GradientStop(Color.FromRgb((byte)255, (byte)4, (byte)0), 0.28));
            linearBrush_Ripple[2].GradientStops.Add(new GradientStop(Color.FromRgb((byte)255, (byte)248, (byte)0), 1.0));
            rect = cbColorPattern02_Ripple.Template.FindName("Rect", cbColorPattern02_Ripple) as Rectangle;
            if (rect != null) rect.Fill = linearBrush_Ripple[2];

            linearBrush_Ripple[3].GradientStops.Add(new GradientStop(Color.FromRgb((byte)249, (byte)230, (byte)0), 0.0));
            linearBrush_Ripple[3].GradientStops.Add(new GradientStop(Color.FromRgb((byte)112, (byte)25, (byte)107), 0.26));
            linearBrush_Ripple[3].GradientStops.Add(new GradientStop(Color.FromRgb((byte)251, (byte)124, (byte)1), 0.48));
            linearBrush_Ripple[3].GradientStops.Add(new GradientStop(Color.FromRgb((byte)0, (byte)40, (byte)116), 1.0));
            rect = cbColorPattern03_Ripple.Template.FindName("Rect", cbColorPattern03_Ripple) as Rectangle;
            if (rect != null) rect.Fill = linearBrush_Ripple[3];

            // Seven stops spaced evenly at 0.17 apart, ending at 1.0.
            linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb((byte)255, (byte)0, (byte)16), 0.0));
            linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb((byte)232, (byte)0, (byte)255), 0.17));
            linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb((byte)0, (byte)2, (byte)255), 0.34));
            linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb((byte)0, (byte)255, (byte)249), 0.51));
            linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb((byte)0, (byte)255, (byte)8), 0.68));
            linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb((byte)233, (byte)255, (byte)0), 0.85));
            linearBrush_Ripple[4].GradientStops.Add(new GradientStop(Color.FromRgb((byte)255, (byte)20, (byte)0), 1.0));
            rect = cbColorPattern04_Ripple.Template.FindName("Rect", cbColorPattern04_Ripple) as Rectangle;
            if (rect != null) rect.Fill = linearBrush_Ripple[4];

        }
        /// <summary>
        /// Creates the full checkbox matrix. It must run before any SetKeyCoordinates_Row method,
        /// because those index into ckKey and would hit null cells otherwise. ckKey and
        /// m_byteSelectEffectArray must both be at least [COL, 8]. The row methods use first
        /// indexes up to 11, so COL must be at least 12.
        /// </summary>
        private void MakeKey()
        {
            for (int i = 0; i < COL; i++)
            {

                for (int j = 0; j < 8; j++)
                {
                    // A new CheckBox is created on every call, so calling this twice adds a second
                    // set of controls to MainCanvas.
                    ckKey[i, j] = new CheckBox();

                    // FindResource throws if this style key cannot be resolved from the control's
                    // resources or the application's resources.
                    ckKey[i, j].Style = (Style)FindResource("CheckBoxStyle_14x17_Custom_Rectangle");
                    // Hidden by default; only the cells that a row method places become visible.
                    ckKey[i, j].Visibility = Visibility.Hidden;
                    // Checked and Unchecked both go to OnCheck, so that handler must read
                    // IsChecked itself to tell the two apart.
                    ckKey[i, j].Checked += new RoutedEventHandler(OnCheck);
                    ckKey[i, j].Unchecked += new RoutedEventHandler(OnCheck);
                    // IsChecked already defaults to false, so this assignment does not change the
                    // value and does not raise Unchecked, even though the handlers are attached by
                    // now.
                    ckKey[i, j].IsChecked = false;
                    ckKey[i, j].IsEnabled = true;
                    // Each selection cell gets the same starting value as its checkbox is created,
                    // keeping the two arrays in step cell by cell.
                    m_byteSelectEffectArray[i, j] = 0xFE;
                    
                    // Applying the template here lets the control's visual parts exist before it
                    // is added to the canvas.
                    ckKey[i, j].ApplyTemplate();
                    this.MainCanvas.Children.Add(ckKey[i, j]);

                }
            }

        }
        /// <summary>
        /// Places the top row of keys. The [i, j] indexes do not follow screen order. This row
        /// mixes cells [0..10, 0], [5, 6], [5, 7] and [11, 0..2], each chosen by hand.
        /// </summary>
        private void SetKeyCoordinates_Row1()
        {
            // The vertical position comes from Brightness_100 rather than a literal, so this row
            // moves if that field changes, while rows 2 to 5 use fixed tops.
            int top = Brightness_100;

            // Horizontal steps are mostly about 25 px. Larger jumps, such as 411 to 460 and 535 to
            // 572, leave gaps that split the row into groups.
            Canvas.SetLeft(ckKey[0, 0], 411);
            Canvas.SetTop(ckKey[0, 0], top);
            ckKey[0, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[1, 0], 460);
            Canvas.SetTop(ckKey[1, 0], top);
            ckKey[1, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[2, 0], 485);
            Canvas.SetTop(ckKey[2, 0], top);
            ckKey[2, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[3, 0], 510);
            Canvas.SetTop(ckKey[3, 0], top);
            ckKey[3, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[4, 0], 535);
            Canvas.SetTop(ckKey[4, 0], top);
            ckKey[4, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[5, 0], 572);
            Canvas.SetTop(ckKey[5, 0], top);
            ckKey[5, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[6, 0], 597);
            Canvas.SetTop(ckKey[6, 0], top);
            ckKey[6, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[7, 0], 622);
            Canvas.SetTop(ckKey[7, 0], top);
            ckKey[7, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[8, 0], 646);
            Canvas.SetTop(ckKey[8, 0], top);
            ckKey[8, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[9, 0], 683);
            Canvas.SetTop(ckKey[9, 0], top);
            ckKey[9, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[10, 0], 709);
            Canvas.SetTop(ckKey[10, 0], top);
            ckKey[10, 0].Visibility = Visibility.Visible;

            // Second indexes 6 and 7 hold extra keys that continue this row after ckKey[10, 0] at
            // 709.
            Canvas.SetLeft(ckKey[5, 6], 734);
            Canvas.SetTop(ckKey[5, 6], top);
            ckKey[5, 6].Visibility = Visibility.Visible;


            Canvas.SetLeft(ckKey[5, 7], 759);
            Canvas.SetTop(ckKey[5, 7], top);
            ckKey[5, 7].Visibility = Visibility.Visible;


            // The last three keys form a separate group starting at 790, 31 px after ckKey[5, 7]
            // at 759.
            Canvas.SetLeft(ckKey[11, 0], 790);
            Canvas.SetTop(ckKey[11, 0], top);
            ckKey[11, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[11, 1], 814);
            Canvas.SetTop(ckKey[11, 1], top);
            ckKey[11, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[11, 2], 839);
            Canvas.SetTop(ckKey[11, 2], top);
            ckKey[11, 2].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Places the second row at top 137, about 24 px below row 3's 161. It starts with cells
        /// [0, 1], [0, 6] and [0, 7], then continues across [1..10, 1].
        /// </summary>
        private void SetKeyCoordinates_Row2()
        {
            int top = 137;

            Canvas.SetLeft(ckKey[0, 1], 411);
            Canvas.SetTop(ckKey[0, 1], top);
            ckKey[0, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[0, 6], 435);
            Canvas.SetTop(ckKey[0, 6], top);
            ckKey[0, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[0, 7], 460);
            Canvas.SetTop(ckKey[0, 7], top);
            ckKey[0, 7].Visibility = Visibility.Visible;


            Canvas.SetLeft(ckKey[1, 1], 485);
            Canvas.SetTop(ckKey[1, 1], top);
            ckKey[1, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[2, 1], 510);
            Canvas.SetTop(ckKey[2, 1], top);
            ckKey[2, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[3, 1], 535);
            Canvas.SetTop(ckKey[3, 1], top);
            ckKey[3, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[4, 1], 560);
            Canvas.SetTop(ckKey[4, 1], top);
            ckKey[4, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[5, 1], 585);
            Canvas.SetTop(ckKey[5, 1], top);
            ckKey[5, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[6, 1], 610);
            Canvas.SetTop(ckKey[6, 1], top);
            ckKey[6, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[7, 1], 633);
            Canvas.SetTop(ckKey[7, 1], top);
            ckKey[7, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[8, 1], 659);
            Canvas.SetTop(ckKey[8, 1], top);
            ckKey[8, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[9, 1], 684);
            Canvas.SetTop(ckKey[9, 1], top);
            ckKey[9, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[10, 1], 709);
            Canvas.SetTop(ckKey[10, 1], top);
            ckKey[10, 1].Visibility = Visibility.Visible;


            // A wider key. At left 732 and width 44 it ends at 776, leaving 14 px before the
            // right-hand group at 790.
            ckKey[6,7].Width = 44;

            Canvas.SetLeft(ckKey[6, 7], 732);
            Canvas.SetTop(ckKey[6, 7], top);
            ckKey[6, 7].Visibility = Visibility.Visible;


            // The right-hand group of this row uses cells [8, 6], [9, 6] and [11, 6] at 25 px
            // steps.
            Canvas.SetLeft(ckKey[8, 6], 790);
            Canvas.SetTop(ckKey[8, 6], top);
            ckKey[8, 6].Visibility = Visibility.Visible;


            Canvas.SetLeft(ckKey[9, 6], 815);
            Canvas.SetTop(ckKey[9, 6], top);
            ckKey[9, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[11, 6], 840);
            Canvas.SetTop(ckKey[11, 6], top);
            ckKey[11, 6].Visibility = Visibility.Visible;


        }

        /// <summary>
        /// Places the third row at top 161. A widened first key shifts the row's start, and the
        /// rest of the row is offset relative to row 2.
        /// </summary>
        private void SetKeyCoordinates_Row3()
        {

            int top = 161;

            // Widened first key. At left 411 and width 30 it ends at 441, so the next key starts
            // at 448.
            ckKey[0, 2].Width = 30;

            Canvas.SetLeft(ckKey[0, 2], 411);
            Canvas.SetTop(ckKey[0, 2], top);
            ckKey[0, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[1, 6], 448);
            Canvas.SetTop(ckKey[1, 6], top);
            ckKey[1, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[1, 7], 472);
            Canvas.SetTop(ckKey[1, 7], top);
            ckKey[1, 7].Visibility = Visibility.Visible;


            Canvas.SetLeft(ckKey[1, 2], 498);
            Canvas.SetTop(ckKey[1, 2], top);
            ckKey[1, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[2, 2], 523);
            Canvas.SetTop(ckKey[2, 2], top);
            ckKey[2, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[3, 2], 546);
            Canvas.SetTop(ckKey[3, 2], top);
            ckKey[3, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[4, 2], 571);
            Canvas.SetTop(ckKey[4, 2], top);
            ckKey[4, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[5, 2], 596);
            Canvas.SetTop(ckKey[5, 2], top);
            ckKey[5, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[6, 2], 621);
            Canvas.SetTop(ckKey[6, 2], top);
            ckKey[6, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[7, 2], 645);
            Canvas.SetTop(ckKey[7, 2], top);
            ckKey[7, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[8, 2], 671);
            Canvas.SetTop(ckKey[8, 2], top);
            ckKey[8, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[9, 2], 697);
            Canvas.SetTop(ckKey[9, 2], top);
            ckKey[9, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[10, 2], 722);
            Canvas.SetTop(ckKey[10, 2], top);
            ckKey[10, 2].Visibility = Visibility.Visible;


            // Wide key at the end of the main block. At left 743 and width 31 it ends at 774,
            // before the right group at 790.
            ckKey[7,6].Width = 31;

            Canvas.SetLeft(ckKey[7, 6], 743);
            Canvas.SetTop(ckKey[7, 6], top);
            ckKey[7, 6].Visibility = Visibility.Visible;


            // The right group reuses the same x positions as row 2 (790, 815, 840), so these keys
            // line up under the row 2 group.
            Canvas.SetLeft(ckKey[8, 7], 790);
            Canvas.SetTop(ckKey[8, 7], top);
            ckKey[8, 7].Visibility = Visibility.Visible;


            Canvas.SetLeft(ckKey[9, 7], 815);
            Canvas.SetTop(ckKey[9, 7], top);
            ckKey[9, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[11, 7], 840);
            Canvas.SetTop(ckKey[11, 7], top);
            ckKey[11, 7].Visibility = Visibility.Visible;

        }

        /// <summary>
        /// Places the fourth row at top 187. There is no right-hand group in this row.
        /// </summary>
        private void SetKeyCoordinates_Row4()
        {
            
            int top = 187;

            // At left 411 and width 36 this key ends at 447, and the next key starts at 453.
            ckKey[0, 3].Width = 36;
            Canvas.SetLeft(ckKey[0, 3], 411);
            Canvas.SetTop(ckKey[0, 3], top);
            ckKey[0, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[2, 6], 453);
            Canvas.SetTop(ckKey[2, 6], top);
            ckKey[2, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[2, 7], 478);
            Canvas.SetTop(ckKey[2, 7], top);
            ckKey[2, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[1, 3], 504);
            Canvas.SetTop(ckKey[1, 3], top);
            ckKey[1, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[2, 3], 527);
            Canvas.SetTop(ckKey[2, 3], top);
            ckKey[2, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[3, 3], 553);
            Canvas.SetTop(ckKey[3, 3], top);
            ckKey[3, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[4, 3], 578);
            Canvas.SetTop(ckKey[4, 3], top);
            ckKey[4, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[5, 3], 602);
            Canvas.SetTop(ckKey[5, 3], top);
            ckKey[5, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[6, 3], 627);
            Canvas.SetTop(ckKey[6, 3], top);
            ckKey[6, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[7, 3], 652);
            Canvas.SetTop(ckKey[7, 3], top);
            ckKey[7, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[8, 3], 677);
            Canvas.SetTop(ckKey[8, 3], top);
            ckKey[8, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[9, 3], 703);
            Canvas.SetTop(ckKey[9, 3], top);
            ckKey[9, 3].Visibility = Visibility.Visible;

            // This key's height is set explicitly and the same style resource that MakeKey applied
            // is assigned again. At left 728 and width 50 it ends at 778.
            ckKey[7,7].Width = 50;
            ckKey[7,7].Height = 17;
            ckKey[7,7].Style = (Style)FindResource("CheckBoxStyle_14x17_Custom_Rectangle");
            Canvas.SetLeft(ckKey[7, 7], 728);
            Canvas.SetTop(ckKey[7, 7], top);
            ckKey[7, 7].Visibility = Visibility.Visible;

        }

        /// <summary>
        /// Places the fifth row at top 212. This row places both ckKey[1, 4] and ckKey[1, 5] side
        /// by side, so one first index can cover two keys in a row.
        /// </summary>
        private void SetKeyCoordinates_Row5()
        {
            int top = 212;
            // At left 411 and width 50 this key ends at 461, and the next key starts at 466.
            ckKey[0, 4].Width = 50;

            Canvas.SetLeft(ckKey[0, 4], 411);
            Canvas.SetTop(ckKey[0, 4], top);
            ckKey[0, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[3, 7], 466);
            Canvas.SetTop(ckKey[3, 7], top);
            ckKey[3, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[1, 4], 490);
            Canvas.SetTop(ckKey[1, 4], top);
            ckKey[1, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[1, 5], 516);
            Canvas.SetTop(ckKey[1, 5], top);
            ckKey[1, 5].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[2, 4], 540);
            Canvas.SetTop(ckKey[2, 4], top);
            ckKey[2, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[3, 4], 565);
            Canvas.SetTop(ckKey[3, 4], top);
            ckKey[3, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[4, 4], 590);
            Canvas.SetTop(ckKey[4, 4], top);
            ckKey[4, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[5, 4], 614);
            Canvas.SetTop(ckKey[5, 4], top);
            ckKey[5, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[6, 4], 640);
            Canvas.SetTop(ckKey[6, 4], top);
            ckKey[6, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[7, 4], 665);
            Canvas.SetTop(ckKey[7, 4], top);
            ckKey[7, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[8, 4], 690);
            Canvas.SetTop(ckKey[8, 4], top);
            ckKey[8, 4].Visibility = Visibility.Visible;

            // The widest key in these rows. At left 718 and width 62 it ends at 780.
            ckKey[10,4].Width = 62;

            Canvas.SetLeft(ckKey[10, 4], 718);
            Canvas.SetTop(ckKey[10, 4], top);
            ckKey[10, 4].Visibility = Visibility.Visible;

            // This single key sits at 815, the middle x position of the right groups in rows 2 and
            // 3.
            Canvas.SetLeft(ckKey[10, 7], 815);
            Canvas.SetTop(ckKey[10, 7], top);
            ckKey[10, 7].Visibility = Visibility.Visible;
        }

    }
}
