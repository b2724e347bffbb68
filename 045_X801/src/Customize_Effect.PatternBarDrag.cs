/*
 * Lets the user drag a marker horizontally along one of two pattern canvases, the wave canvas or
 * the ripple canvas. On mouse-down the pointer's offset inside the pressed element is stored in
 * targetPoint. On mouse-move, while the left button is held and an element has the mouse capture,
 * that offset is subtracted from the pointer's canvas X. The result is clamped into dColorLenght,
 * the matching slider-update method is called, and the captured element is moved there.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

#region "User_Value"
#endregion

namespace X801
{
    /// <summary>
    /// Customize_Effect.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Customize_Effect : UserControl
    {

        #region "Pattern_Bar_Setting"

        /// <summary>
        /// Stores the grab offset that canvas_MouseMove subtracts, so the dragged element keeps its
        /// position relative to the pointer instead of jumping its left edge to the cursor.
        /// </summary>
        private void canvas_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var element = e.Source as IInputElement;

            if (element != null)
            {
                // The position is taken relative to the pressed element itself, not the canvas, so
                // it is the offset inside that element.
                targetPoint = e.GetPosition(element);
            }
        }

        private void canvas_MouseMove(object sender, MouseEventArgs e)
        {

            if ((Canvas)sender == PatternWaveCanvas)
            {
                // Nothing moves unless some element currently holds the mouse capture, and that
                // captured element is the one repositioned.
                UIElement element = Mouse.Captured as UIElement;

                if (e.LeftButton == MouseButtonState.Pressed && element != null)
                {
                    Point point = e.GetPosition(PatternWaveCanvas);
                    dSelectElement = point.X;
                    // This is the unclamped new left edge. For example, pointer X 60 with grab
                    // offset 5 gives 55.
                    dColorLenght = point.X - targetPoint.X;

                    // When m_bMoveFlag is set, neighbouring markers bound the drag. An iLeftBorder
                    // or iRightBorder of -1 means there is no neighbour on that side, so the
                    // canvas limit 0 or 130 applies instead.
                    if (m_bMoveFlag == true)
                    {
                        if (iLeftBorder > -1)
                        {
                            // This keeps at least 16 units from the left neighbour. With that
                            // neighbour at 50, a raw 55 becomes 66. The right check runs
                            // afterwards, so it can still lower the value.
                            if (point.X - targetPoint.X < Canvas.GetLeft(rbbtnColorBar[iLeftBorder]) + 16)
                            {
                                dColorLenght = Canvas.GetLeft(rbbtnColorBar[iLeftBorder]) + 16;
                                if (dColorLenght < 0) dColorLenght = 0;
                            }
                        }
                        else
                        {
                            if (point.X - targetPoint.X < 0) dColorLenght = 0;
                        }

                        if (iRightBorder > -1)
                        {
                            // This keeps at least 16 units before the right neighbour. With that
                            // neighbour at 100, anything above 84 becomes 84.
                            if (point.X - targetPoint.X > Canvas.GetLeft(rbbtnColorBar[iRightBorder]) - 16)
                            {
                                dColorLenght = Canvas.GetLeft(rbbtnColorBar[iRightBorder]) - 16;
                                if (dColorLenght > 130) dColorLenght = 130;
                            }
                        }
                        else
                        {
                            if (point.X - targetPoint.X > 130) dColorLenght = 130;
                        }
                    }
                    else
                    {
                        // Without m_bMoveFlag, the left edge is only kept within 0 to 130.
                        if (point.X - targetPoint.X < 0) dColorLenght = 0;
                        else if (point.X - targetPoint.X > 130) dColorLenght = 130;
                    }

                    // Runs after dSelectElement and dColorLenght are updated but before the
                    // element's Canvas.Left is changed.
                    LineBrushSlider();

                    Canvas.SetLeft(element, dColorLenght);
                }
            }
            // This mirrors the wave branch, using rbbtnColorBar_Ripple for the neighbour positions
            // and LineBrushSlider_Ripple for the update.
            if ((Canvas)sender == PatternRippleCanvas)
            {
                UIElement element = Mouse.Captured as UIElement;

                if (e.LeftButton == MouseButtonState.Pressed && element != null)
                {
                    Point point = e.GetPosition(PatternRippleCanvas);
                    dSelectElement = point.X;
                    dColorLenght = point.X - targetPoint.X;

                    if (m_bMoveFlag == true)
                    {
                        if (iLeftBorder > -1)
                        {
                            if (point.X - targetPoint.X < Canvas.GetLeft(rbbtnColorBar_Ripple[iLeftBorder]) + 16)
                            {
                                dColorLenght = Canvas.GetLeft(rbbtnColorBar_Ripple[iLeftBorder]) + 16;
                                if (dColorLenght < 0) dColorLenght = 0;
                            }
                        }
                        else
                        {
                            if (point.X - targetPoint.X < 0) dColorLenght = 0;
                        }

                        if (iRightBorder > -1)
                        {
                            if (point.X - targetPoint.X > Canvas.GetLeft(rbbtnColorBar_Ripple[iRightBorder]) - 16)
                            {
                                dColorLenght = Canvas.GetLeft(rbbtnColorBar_Ripple[iRightBorder]) - 16;
                                if (dColorLenght > 130) dColorLenght = 130;
                            }
                        }
                        else
                        {
                            if (point.X - targetPoint.X > 130) dColorLenght = 130;
                        }
                    }
                    else
                    {
                        if (point.X - targetPoint.X < 0) dColorLenght = 0;
                        else if (point.X - targetPoint.X > 130) dColorLenght = 130;
                    }

                    LineBrushSlider_Ripple();

                    Canvas.SetLeft(element, dColorLenght);
                }
            }
        }
        #endregion

        private void OnCheck_CheckBox(object sender, RoutedEventArgs e)
        {
        }
    }
}
