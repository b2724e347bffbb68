/*
 * Lets the user drag a captured element horizontally on either of two canvases, keeping it inside
 * the canvas and, when needed, away from neighbouring elements. canvas_MouseDown stores where the
 * press landed inside the element in targetPoint. canvas_MouseMove then subtracts that offset from
 * the cursor X to get the new left edge, clamps it, stores it in dColorLenght and moves the
 * element. The limits come from m_bMoveFlag, iLeftBorder, iRightBorder and the rbbtnColorBar
 * arrays.
 */
namespace ZALDENIX
{
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        /// <summary>
        /// Saves the press offset inside the element that raised the event, so the grabbed point
        /// stays under the cursor while dragging. If Source is not an IInputElement, the previous
        /// targetPoint is kept.
        /// </summary>
        private void canvas_MouseDown(object sender, MouseButtonEventArgs e)
        {
            IInputElement element = e.Source as IInputElement;
            if (element != null)
            {
                this.targetPoint = e.GetPosition(element);
            }
        }

        /// <summary>
        /// Runs only while the left button is held and some element holds mouse capture. The wave
        /// and ripple blocks are identical except for the array they read and the method they call.
        /// </summary>
        private void canvas_MouseMove(object sender, MouseEventArgs e)
        {
            UIElement captured;
            Point point;
            if (sender == this.PatternWaveCanvas)
            {
                captured = Mouse.Captured as UIElement;
                if ((e.LeftButton == MouseButtonState.Pressed) && (captured != null))
                {
                    point = e.GetPosition(this.PatternWaveCanvas);
                    // Holds the raw cursor X, before the press offset is removed.
                    this.dSelectElement = point.X;
                    // Example: cursor X 100 and a press offset of 5 give a left edge of 95.
                    this.dColorLenght = point.X - this.targetPoint.X;
                    // With m_bMoveFlag set, iLeftBorder and iRightBorder pick neighbours in
                    // rbbtnColorBar that keep a 16 px gap. A value of -1 means there is no
                    // neighbour, so the canvas edge (0 or 154) is used instead.
                    if (this.m_bMoveFlag)
                    {
                        if (this.iLeftBorder > -1)
                        {
                            // Example: a left neighbour at 40 and a proposed 50, which is below
                            // 56, pushes the element to 56.
                            if ((point.X - this.targetPoint.X) < (Canvas.GetLeft(this.rbbtnColorBar[this.iLeftBorder]) + 16.0))
                            {
                                this.dColorLenght = Canvas.GetLeft(this.rbbtnColorBar[this.iLeftBorder]) + 0x10;
                                if (this.dColorLenght < 0.0)
                                {
                                    this.dColorLenght = 0.0;
                                }
                            }
                        }
                        else if ((point.X - this.targetPoint.X) < 0.0)
                        {
                            this.dColorLenght = 0.0;
                        }
                        // This check runs after the left one, so when both limits apply, the right
                        // limit wins.
                        if (this.iRightBorder > -1)
                        {
                            // Example: a right neighbour at 120 and a proposed 110, which is above
                            // 104, pulls the element back to 104.
                            if ((point.X - this.targetPoint.X) > (Canvas.GetLeft(this.rbbtnColorBar[this.iRightBorder]) - 16.0))
                            {
                                this.dColorLenght = Canvas.GetLeft(this.rbbtnColorBar[this.iRightBorder]) - 0x10;
                                if (this.dColorLenght > 154.0)
                                {
                                    this.dColorLenght = 154.0;
                                }
                            }
                        }
                        else if ((point.X - this.targetPoint.X) > 154.0)
                        {
                            this.dColorLenght = 154.0;
                        }
                    }
                    else if ((point.X - this.targetPoint.X) < 0.0)
                    {
                        this.dColorLenght = 0.0;
                    }
                    else if ((point.X - this.targetPoint.X) > 154.0)
                    {
                        this.dColorLenght = 154.0;
                    }
                    // Called once dColorLenght is final but before the captured element is moved.
                    this.LineBrushSlider();
                    Canvas.SetLeft(captured, this.dColorLenght);
                }
            }
            // This is a separate if, not else-if, so the sender is compared with both canvases.
            if (sender == this.PatternRippleCanvas)
            {
                captured = Mouse.Captured as UIElement;
                if ((e.LeftButton == MouseButtonState.Pressed) && (captured != null))
                {
                    point = e.GetPosition(this.PatternRippleCanvas);
                    this.dSelectElement = point.X;
                    this.dColorLenght = point.X - this.targetPoint.X;
                    // Same limits as the wave canvas, measured against rbbtnColorBar_Ripple.
                    if (this.m_bMoveFlag)
                    {
                        if (this.iLeftBorder > -1)
                        {
                            if ((point.X - this.targetPoint.X) < (Canvas.GetLeft(this.rbbtnColorBar_Ripple[this.iLeftBorder]) + 16.0))
                            {
                                this.dColorLenght = Canvas.GetLeft(this.rbbtnColorBar_Ripple[this.iLeftBorder]) + 0x10;
                                if (this.dColorLenght < 0.0)
                                {
                                    this.dColorLenght = 0.0;
                                }
                            }
                        }
                        else if ((point.X - this.targetPoint.X) < 0.0)
                        {
                            this.dColorLenght = 0.0;
                        }
                        if (this.iRightBorder > -1)
                        {
                            if ((point.X - this.targetPoint.X) > (Canvas.GetLeft(this.rbbtnColorBar_Ripple[this.iRightBorder]) - 16.0))
                            {
                                this.dColorLenght = Canvas.GetLeft(this.rbbtnColorBar_Ripple[this.iRightBorder]) - 0x10;
                                if (this.dColorLenght > 154.0)
                                {
                                    this.dColorLenght = 154.0;
                                }
                            }
                        }
                        else if ((point.X - this.targetPoint.X) > 154.0)
                        {
                            this.dColorLenght = 154.0;
                        }
                    }
                    else if ((point.X - this.targetPoint.X) < 0.0)
                    {
                        this.dColorLenght = 0.0;
                    }
                    else if ((point.X - this.targetPoint.X) > 154.0)
                    {
                        this.dColorLenght = 154.0;
                    }
                    this.LineBrushSlider_Ripple();
                    Canvas.SetLeft(captured, this.dColorLenght);
                }
            }
        }
    }
}
