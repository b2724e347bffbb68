/*
 * Drags marker elements horizontally on two pattern canvases, one for wave and one for ripple.
 * canvas_MouseDown stores where the press landed inside the pressed element in targetPoint.
 * canvas_MouseMove then uses that offset to place whichever element holds mouse capture. The
 * placement is clamped to 0..130, or with m_bMoveFlag set, to 16 pixels away from neighbouring bar
 * buttons. The clamped position is shared through dColorLenght with LineBrushSlider or
 * LineBrushSlider_Ripple, which run before the element is moved.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

namespace IxdaDex
{
    public partial class Customize_Effect : System.Windows.Controls.UserControl
    {
        private void canvas_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The position is taken relative to the pressed element rather than the canvas, so
            // targetPoint is the grab offset inside the handle. Subtracting it later keeps the
            // handle from jumping to put its left edge under the pointer.
            IInputElement inputElement = e.Source as IInputElement;

            if (inputElement != null)
            {
                targetPoint = e.GetPosition(inputElement);
            }
        }

        private void canvas_MouseMove(object sender, MouseEventArgs e)
        {
            if (sender == PatternWaveCanvas)
            {
                // Only the element currently holding mouse capture is moved; with no capture the
                // move is ignored even when the button is down.
                UIElement draggedElement = Mouse.Captured as UIElement;

                if (e.LeftButton == MouseButtonState.Pressed && draggedElement != null)
                {
                    Point currentPoint = e.GetPosition(PatternWaveCanvas);
                    // dSelectElement keeps the raw, unclamped pointer X in canvas coordinates.
                    dSelectElement = currentPoint.X;

                    // Candidate left edge of the dragged element. For example, pointer at 150 with
                    // a grab offset of 10 gives 140, which the checks below cut to 130.
                    dColorLenght = currentPoint.X - targetPoint.X;

                    // With m_bMoveFlag set, iLeftBorder and iRightBorder index neighbouring bar
                    // buttons, and -1 means no neighbour on that side. For example, a left
                    // neighbour at 50 keeps the element at 66 or more.
                    if (m_bMoveFlag)
                    {
                        if (iLeftBorder > -1)
                        {
                            if (currentPoint.X - targetPoint.X < (Canvas.GetLeft(rbbtnColorBar[iLeftBorder]) + 16))
                            {
                                dColorLenght = Canvas.GetLeft(rbbtnColorBar[iLeftBorder]) + 16;
                                // Only the left bound is re-floored here; the right-side checks
                                // below run afterwards and can still lower the value.
                                if (dColorLenght < 0)
                                    dColorLenght = 0;
                            }
                        }
                        else
                            if (currentPoint.X - targetPoint.X < 0)
                                dColorLenght = 0;

                        if (iRightBorder > -1)
                        {
                            if (currentPoint.X - targetPoint.X > (Canvas.GetLeft(rbbtnColorBar[iRightBorder]) - 16))
                            {
                                dColorLenght = Canvas.GetLeft(rbbtnColorBar[iRightBorder]) - 16;
                                if (dColorLenght > 130)
                                    dColorLenght = 130;
                            }
                        }
                        else
                            if (currentPoint.X - targetPoint.X > 130)
                                dColorLenght = 130;
                    }
                    else
                    {
                        if (currentPoint.X - targetPoint.X < 0)
                            dColorLenght = 0;
                        else if (currentPoint.X - targetPoint.X > 130)
                            dColorLenght = 130;
                    }
                    // Runs after dColorLenght is clamped but before the element moves, so it sees
                    // the new position while the element still sits at the old one.
                    LineBrushSlider();
                    Canvas.SetLeft(draggedElement, dColorLenght);
                }
            }

            // Same steps as the wave branch, using rbbtnColorBar_Ripple for neighbours and
            // LineBrushSlider_Ripple for the update.
            if (sender == PatternRippleCanvas)
            {
                UIElement draggedElement = Mouse.Captured as UIElement;

                if (e.LeftButton == MouseButtonState.Pressed && draggedElement != null)
                {
                    Point currentPoint = e.GetPosition(PatternRippleCanvas);
                    dSelectElement = currentPoint.X;

                    dColorLenght = currentPoint.X - targetPoint.X;

                    if (m_bMoveFlag)
                    {
                        if (iLeftBorder > -1)
                        {
                            if (currentPoint.X - targetPoint.X < (Canvas.GetLeft(rbbtnColorBar_Ripple[iLeftBorder]) + 16))
                            {
                                dColorLenght = Canvas.GetLeft(rbbtnColorBar_Ripple[iLeftBorder]) + 16;
                                if (dColorLenght < 0)
                                    dColorLenght = 0;
                            }
                        }
                        else
                            if (currentPoint.X - targetPoint.X < 0)
                                dColorLenght = 0;

                        if (iRightBorder > -1)
                        {
                            if (currentPoint.X - targetPoint.X > (Canvas.GetLeft(rbbtnColorBar_Ripple[iRightBorder]) - 16))
                            {
                                dColorLenght = Canvas.GetLeft(rbbtnColorBar_Ripple[iRightBorder]) - 16;
                                if (dColorLenght > 130)
                                    dColorLenght = 130;
                            }
                        }
                        else
                            if (currentPoint.X - targetPoint.X > 130)
                                dColorLenght = 130;
                    }
                    else
                    {
                        if (currentPoint.X - targetPoint.X < 0)
                            dColorLenght = 0;
                        else if (currentPoint.X - targetPoint.X > 130)
                            dColorLenght = 130;
                    }
                    LineBrushSlider_Ripple();
                    Canvas.SetLeft(draggedElement, dColorLenght);
                }
            }
        }

        #region RadioButton

        private void OnCheck_CheckBox(object sender, RoutedEventArgs e)
        { 
        }

        #endregion

    }
}
