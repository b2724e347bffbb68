/*
 * Builds the interactive parts of the effect-customizing control in code. It wires three R, G and
 * B up/down editors to shared handlers, paints gradient previews into three wave-pattern radio
 * buttons, and creates a grid of checkboxes on MainCanvas that are then placed row by row. MakeKey
 * fills ckKey and m_byteSelectEffectArray for every column below COL and each of 8 rows, leaving
 * every box hidden. The five SetKeyCoordinates_Row methods then give a subset of those boxes a
 * canvas position, sometimes a custom width, and make them visible. MakeKey must run before any
 * row method, since the row methods index straight into ckKey and would hit null entries
 * otherwise.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Claymore
{
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Gives the three editors their labels and routes all six arrow buttons to one click
        /// handler and all three text boxes to one text handler, so those handlers must tell the
        /// channels apart by sender. The += subscriptions accumulate: calling this method a second
        /// time would make each click and each edit run its handler twice.
        /// </summary>
        private void MakeNumUpDown_Quicksand()
        {
            ucColorR_Quicksand.setColorName("R");
            ucColorG_Quicksand.setColorName("G");
            ucColorB_Quicksand.setColorName("B");
            ucColorR_Quicksand.btnUp.Click += new RoutedEventHandler(OnClick_Quicksand);
            ucColorR_Quicksand.btnDown.Click += new RoutedEventHandler(OnClick_Quicksand);
            ucColorG_Quicksand.btnUp.Click += new RoutedEventHandler(OnClick_Quicksand);
            ucColorG_Quicksand.btnDown.Click += new RoutedEventHandler(OnClick_Quicksand);
            ucColorB_Quicksand.btnUp.Click += new RoutedEventHandler(OnClick_Quicksand);
            ucColorB_Quicksand.btnDown.Click += new RoutedEventHandler(OnClick_Quicksand);
            ucColorR_Quicksand.tbColor.TextChanged += new TextChangedEventHandler(OnTextChanged_Quicksand);
            ucColorG_Quicksand.tbColor.TextChanged += new TextChangedEventHandler(OnTextChanged_Quicksand);
            ucColorB_Quicksand.tbColor.TextChanged += new TextChangedEventHandler(OnTextChanged_Quicksand);
        }

        /// <summary>
        /// Paints the template rectangle named Rect inside each pattern radio button with its own
        /// gradient. Every brush keeps the default StartPoint (0,0) and EndPoint (1,1), so the
        /// colours run diagonally across the rectangle.
        /// </summary>
        private void MakeColorPattern()
        {
            // Templates are applied first because Template.FindName only finds parts of a template
            // already applied to that control; without this the lookup returns null and setting
            // Fill throws.
            rbColorPattern0_Wave.ApplyTemplate();
            rbColorPattern1_Wave.ApplyTemplate();
            rbColorPattern2_Wave.ApplyTemplate();

            System.Windows.Shapes.Rectangle rectangle;
            LinearGradientBrush[] linearGradientBrushsArray = new LinearGradientBrush[5];

            for (int i = 0; i < linearGradientBrushsArray.Length ; i++)
                linearGradientBrushsArray[i] = new LinearGradientBrush();
            // First pattern uses the same colour at offsets 0 and 1 with yellow at 0.5, so the
            // gradient is mirrored about its centre.
            linearGradientBrushsArray[0].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(255, 110, 2), 0));
            linearGradientBrushsArray[0].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(255, 255, 0), 0.5));
            linearGradientBrushsArray[0].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(255, 110, 2), 1));
            // The as-cast yields null if the template holds no Rectangle named Rect, in which case
            // the Fill assignment below throws NullReferenceException.
            rectangle = rbColorPattern0_Wave.Template.FindName("Rect", rbColorPattern0_Wave) as System.Windows.Shapes.Rectangle;
            rectangle.Fill = linearGradientBrushsArray[0];
            // Second pattern mirrors the same way: red at both ends, blue at the midpoint.
            linearGradientBrushsArray[1].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(255, 0, 0), 0));
            linearGradientBrushsArray[1].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0, 0, 255), 0.5));
            linearGradientBrushsArray[1].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(255, 0, 0), 1));
            rectangle = rbColorPattern1_Wave.Template.FindName("Rect", rbColorPattern1_Wave) as System.Windows.Shapes.Rectangle;
            rectangle.Fill = linearGradientBrushsArray[1];
            // Third pattern steps through six colours at intervals of 0.17 (0, 0.17, 0.34, 0.51,
            // 0.68, 0.85) and returns to red at 1, so both ends match.
            linearGradientBrushsArray[2].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(255, 0, 0), 0));
            linearGradientBrushsArray[2].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(255, 0, 255), 0.17));
            linearGradientBrushsArray[2].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0, 0, 255), 0.34));
            linearGradientBrushsArray[2].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0, 255, 255), 0.51));
            linearGradientBrushsArray[2].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(0, 255, 0), 0.68));
            linearGradientBrushsArray[2].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(255, 255, 0), 0.85));
            linearGradientBrushsArray[2].GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(255, 0, 0), 1));
            rectangle = rbColorPattern2_Wave.Template.FindName("Rect", rbColorPattern2_Wave) as System.Windows.Shapes.Rectangle;
            rectangle.Fill = linearGradientBrushsArray[2];
        }

        /// <summary>
        /// Creates one checkbox for every cell of the COL-by-8 grid and adds it to MainCanvas.
        /// ckKey and m_byteSelectEffectArray must already be allocated with at least COL by 8
        /// cells, or the indexing throws IndexOutOfRangeException. Every box starts hidden with no
        /// Canvas.Left or Top set, so only cells later placed by a row method become visible; the
        /// rest stay hidden at the canvas origin.
        /// </summary>
        private void MakeKey()
        {
            for (int i = 0; i < COL; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    ckKey[i, j] = new CheckBox();
                    // The style is set before ApplyTemplate below so the template that gets built
                    // is the styled one.
                    ckKey[i, j].Style = this.FindResource("CheckBoxStyle_14x17_Custom_Rectangle") as Style;
                    ckKey[i, j].Visibility = Visibility.Hidden;
                    // Checked and Unchecked both go to OnCheck, so that handler sees every toggle
                    // in either direction.
                    ckKey[i, j].Checked += new RoutedEventHandler(OnCheck);
                    ckKey[i, j].Unchecked += new RoutedEventHandler(OnCheck);
                    // IsChecked is already false on a new CheckBox, so this assignment changes
                    // nothing and raises neither event even though OnCheck is already attached.
                    ckKey[i, j].IsChecked = false;
                    ckKey[i, j].IsEnabled = true;
                    // Every cell's selection byte starts at 254, whether or not its box is ever
                    // shown.
                    m_byteSelectEffectArray[i, j] = 254;
                    // Builds the template now, before the box joins the canvas, so its template
                    // parts exist straight away.
                    ckKey[i, j].ApplyTemplate();
                    MainCanvas.Children.Add(ckKey[i, j]);
                }
            }
        }

        /// <summary>
        /// Places the first row at top 92. Grid indices do not follow screen order: after columns 0
        /// to 10 of grid row 0 come [5,6] and [5,7], then three cells from column 11, so COL must
        /// be at least 12. Left values step 25 to 26 pixels within a group, while larger gaps, such
        /// as 334 to 385 (51 px), separate groups.
        /// </summary>
        private void SetKeyCoordinates_Row1()
        {
            const int row = 92;

            Canvas.SetLeft(ckKey[0, 0], 334); Canvas.SetTop(ckKey[0, 0], row); ckKey[0, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[1, 0], 385); Canvas.SetTop(ckKey[1, 0], row); ckKey[1, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[2, 0], 411); Canvas.SetTop(ckKey[2, 0], row); ckKey[2, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[3, 0], 436); Canvas.SetTop(ckKey[3, 0], row); ckKey[3, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[4, 0], 462); Canvas.SetTop(ckKey[4, 0], row); ckKey[4, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[5, 0], 500); Canvas.SetTop(ckKey[5, 0], row); ckKey[5, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[6, 0], 526); Canvas.SetTop(ckKey[6, 0], row); ckKey[6, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[7, 0], 551); Canvas.SetTop(ckKey[7, 0], row); ckKey[7, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[8, 0], 577); Canvas.SetTop(ckKey[8, 0], row); ckKey[8, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[9, 0], 614); Canvas.SetTop(ckKey[9, 0], row); ckKey[9, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[10, 0], 640); Canvas.SetTop(ckKey[10, 0], row); ckKey[10, 0].Visibility = Visibility.Visible;
            // These two cells belong to grid rows 6 and 7 but are shown in this first visual row,
            // continuing the 25 to 26 px spacing from 640.
            Canvas.SetLeft(ckKey[5, 6], 666); Canvas.SetTop(ckKey[5, 6], row); ckKey[5, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[5, 7], 691); Canvas.SetTop(ckKey[5, 7], row); ckKey[5, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(ckKey[11, 0], 725); Canvas.SetTop(ckKey[11, 0], row); ckKey[11, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[11, 1], 750); Canvas.SetTop(ckKey[11, 1], row); ckKey[11, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[11, 2], 776); Canvas.SetTop(ckKey[11, 2], row); ckKey[11, 2].Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Second row at top 128, mixing cells from grid rows 1, 6 and 7; for example [0,6] and
        /// [0,7] sit between [0,1] and [1,1].
        /// </summary>
        private void SetKeyCoordinates_Row2()
        {
            const int row = 128;

            Canvas.SetLeft(ckKey[0, 1], 334); Canvas.SetTop(ckKey[0, 1], row); ckKey[0, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[0, 6], 360); Canvas.SetTop(ckKey[0, 6], row); ckKey[0, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[0, 7], 385); Canvas.SetTop(ckKey[0, 7], row); ckKey[0, 7].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[1, 1], 411); Canvas.SetTop(ckKey[1, 1], row); ckKey[1, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[2, 1], 436); Canvas.SetTop(ckKey[2, 1], row); ckKey[2, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[3, 1], 462); Canvas.SetTop(ckKey[3, 1], row); ckKey[3, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[4, 1], 487); Canvas.SetTop(ckKey[4, 1], row); ckKey[4, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[5, 1], 512); Canvas.SetTop(ckKey[5, 1], row); ckKey[5, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[6, 1], 538); Canvas.SetTop(ckKey[6, 1], row); ckKey[6, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[7, 1], 563); Canvas.SetTop(ckKey[7, 1], row); ckKey[7, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[8, 1], 589); Canvas.SetTop(ckKey[8, 1], row); ckKey[8, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[9, 1], 614); Canvas.SetTop(ckKey[9, 1], row); ckKey[9, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[10, 1], 640); Canvas.SetTop(ckKey[10, 1], row); ckKey[10, 1].Visibility = Visibility.Visible;
            // Width 44 is set before positioning, so this box runs from Left 664 to about 708,
            // ahead of the right-hand group that starts at 725.
            ckKey[6, 7].Width = 44;
            Canvas.SetLeft(ckKey[6, 7], 664); Canvas.SetTop(ckKey[6, 7], row); ckKey[6, 7].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[8, 6], 725); Canvas.SetTop(ckKey[8, 6], row); ckKey[8, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[9, 6], 750); Canvas.SetTop(ckKey[9, 6], row); ckKey[9, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[11, 6], 776); Canvas.SetTop(ckKey[11, 6], row); ckKey[11, 6].Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Third row at top 154. [0,2] is widened to 30, which pushes its neighbour to 374 instead
        /// of the usual 25 to 26 px step from 334.
        /// </summary>
        private void SetKeyCoordinates_Row3()
        {
            const int row = 154;

            ckKey[0, 2].Width = 30;
            Canvas.SetLeft(ckKey[0, 2], 334); Canvas.SetTop(ckKey[0, 2], row); ckKey[0, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[1, 6], 374); Canvas.SetTop(ckKey[1, 6], row); ckKey[1, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[1, 7], 398); Canvas.SetTop(ckKey[1, 7], row); ckKey[1, 7].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[1, 2], 424); Canvas.SetTop(ckKey[1, 2], row); ckKey[1, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[2, 2], 449); Canvas.SetTop(ckKey[2, 2], row); ckKey[2, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[3, 2], 474); Canvas.SetTop(ckKey[3, 2], row); ckKey[3, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[4, 2], 500); Canvas.SetTop(ckKey[4, 2], row); ckKey[4, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[5, 2], 526); Canvas.SetTop(ckKey[5, 2], row); ckKey[5, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[6, 2], 552); Canvas.SetTop(ckKey[6, 2], row); ckKey[6, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[7, 2], 576); Canvas.SetTop(ckKey[7, 2], row); ckKey[7, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[8, 2], 602); Canvas.SetTop(ckKey[8, 2], row); ckKey[8, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[9, 2], 628); Canvas.SetTop(ckKey[9, 2], row); ckKey[9, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[10, 2], 653); Canvas.SetTop(ckKey[10, 2], row); ckKey[10, 2].Visibility = Visibility.Visible;
            // Width 31 at Left 677 ends at about 708, lining this box's right edge up with the
            // wide box in the row above (664 + 44).
            ckKey[7, 6].Width = 31;
            Canvas.SetLeft(ckKey[7, 6], 677); Canvas.SetTop(ckKey[7, 6], row); ckKey[7, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[8, 7], 725); Canvas.SetTop(ckKey[8, 7], row); ckKey[8, 7].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[9, 7], 751); Canvas.SetTop(ckKey[9, 7], row); ckKey[9, 7].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[11, 7], 776); Canvas.SetTop(ckKey[11, 7], row); ckKey[11, 7].Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Fourth row at top 180. [0,3] is widened to 36, and the next box starts at 380, 46 px
        /// after 334.
        /// </summary>
        private void SetKeyCoordinates_Row4()
        {
            const int row = 180;

            ckKey[0, 3].Width = 36;
            Canvas.SetLeft(ckKey[0, 3], 334); Canvas.SetTop(ckKey[0, 3], row); ckKey[0, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[2, 6], 380); Canvas.SetTop(ckKey[2, 6], row); ckKey[2, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[2, 7], 405); Canvas.SetTop(ckKey[2, 7], row); ckKey[2, 7].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[1, 3], 430); Canvas.SetTop(ckKey[1, 3], row); ckKey[1, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[2, 3], 456); Canvas.SetTop(ckKey[2, 3], row); ckKey[2, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[3, 3], 482); Canvas.SetTop(ckKey[3, 3], row); ckKey[3, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[4, 3], 507); Canvas.SetTop(ckKey[4, 3], row); ckKey[4, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[5, 3], 532); Canvas.SetTop(ckKey[5, 3], row); ckKey[5, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[6, 3], 558); Canvas.SetTop(ckKey[6, 3], row); ckKey[6, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[7, 3], 583); Canvas.SetTop(ckKey[7, 3], row); ckKey[7, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[8, 3], 608); Canvas.SetTop(ckKey[8, 3], row); ckKey[8, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[9, 3], 634); Canvas.SetTop(ckKey[9, 3], row); ckKey[9, 3].Visibility = Visibility.Visible;
            // The last box of this row gets an explicit 50 by 17 size and the same style resource
            // MakeKey assigned, and sits at Left 658 so it also ends at about 708.
            ckKey[7, 7].Width = 50;
            ckKey[7, 7].Height = 17;
            ckKey[7, 7].Style = this.FindResource("CheckBoxStyle_14x17_Custom_Rectangle") as Style;
            Canvas.SetLeft(ckKey[7, 7], 658); Canvas.SetTop(ckKey[7, 7], row); ckKey[7, 7].Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Fifth and last row at top 205. [0,4] is widened to 50 (334 to about 384) and [10,4] to
        /// 62 (645 to about 707), while [10,7] stands alone at 750, inside the 725 to 776 range
        /// used by the right-hand group in the rows above.
        /// </summary>
        private void SetKeyCoordinates_Row5()
        {
            const int row = 205;

            ckKey[0, 4].Width = 50;
            Canvas.SetLeft(ckKey[0, 4], 334); Canvas.SetTop(ckKey[0, 4], row); ckKey[0, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[3, 7], 393); Canvas.SetTop(ckKey[3, 7], row); ckKey[3, 7].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[1, 4], 417); Canvas.SetTop(ckKey[1, 4], row); ckKey[1, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[1, 5], 443); Canvas.SetTop(ckKey[1, 5], row); ckKey[1, 5].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[2, 4], 468); Canvas.SetTop(ckKey[2, 4], row); ckKey[2, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[3, 4], 494); Canvas.SetTop(ckKey[3, 4], row); ckKey[3, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[4, 4], 519); Canvas.SetTop(ckKey[4, 4], row); ckKey[4, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[5, 4], 545); Canvas.SetTop(ckKey[5, 4], row); ckKey[5, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[6, 4], 571); Canvas.SetTop(ckKey[6, 4], row); ckKey[6, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[7, 4], 596); Canvas.SetTop(ckKey[7, 4], row); ckKey[7, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[8, 4], 621); Canvas.SetTop(ckKey[8, 4], row); ckKey[8, 4].Visibility = Visibility.Visible;
            ckKey[10, 4].Width = 62;
            Canvas.SetLeft(ckKey[10, 4], 645); Canvas.SetTop(ckKey[10, 4], row); ckKey[10, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(ckKey[10, 7], 750); Canvas.SetTop(ckKey[10, 7], row); ckKey[10, 7].Visibility = Visibility.Visible;
        }
    }
}
