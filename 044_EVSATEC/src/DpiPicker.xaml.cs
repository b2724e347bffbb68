/*
 * Converts a pointer position on a round wheel into an angle in whole degrees from 0 to 359 and
 * writes it to the SdDpiPicker slider's Value. A click sets the angle at once, and a drag updates
 * it while the thumb holds mouse capture.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;

namespace EVSATEC
{
    /// <summary>
    /// DpiPicker.xaml 的交互逻辑
    /// </summary>
    public partial class DpiPicker : UserControl
    {
        public DpiPicker()
        {
            InitializeComponent();
        }

        private void ColorWheelBg_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Ellipse colorWheelBg = sender as Ellipse;
                Point colorWheelBgPosition = e.GetPosition(colorWheelBg);
                // Angle around the centre (65.5, 65.5) is zero straight up and grows clockwise
                // because screen Y points down; e.g. (131, 65.5) gives π/2, which is 90°.
                double v = Math.Atan2((colorWheelBgPosition.X - 65.5), -(colorWheelBgPosition.Y - 65.5));
                if (v < 0)
                {
                    // Points on the left half come out negative, e.g. −π/2, and become 3π/2
                    // (270°).
                    v += 2 * Math.PI;
                }
                // Modulo 360 folds a value that rounds to 360 (from 359.5° up) back to 0.
                SdDpiPicker.Value = (Math.Round((180 * v) / Math.PI, 0)) % 360;
            }
            catch (Exception)
            {

            }
        }

        private void ColorWheelBg_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                Button thumbBtn = SdDpiPicker.Template.FindName("ThumbBtn", SdDpiPicker) as Button;
                // Only a drag that holds ThumbBtn's capture moves the value; plain hovering does
                // nothing.
                if (e.LeftButton == MouseButtonState.Pressed && thumbBtn.IsMouseCaptured)
                {
                    System.Windows.Controls.Canvas colorWheelBgCanvas = sender as System.Windows.Controls.Canvas;
                    Point colorWheelBgCanvasPosition = e.GetPosition(colorWheelBgCanvas);
                    double v = Math.Atan2((colorWheelBgCanvasPosition.X - 65.5), -(colorWheelBgCanvasPosition.Y - 65.5));
                    if (v < 0)
                    {
                        v += 2 * Math.PI;
                    }
                    SdDpiPicker.Value = (Math.Round((180 * v) / Math.PI, 0)) % 360;
                }
            }
            catch (Exception) { }
        }
    }
}
