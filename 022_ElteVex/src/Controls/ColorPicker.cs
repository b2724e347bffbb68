using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

namespace ElteVex
{
    /// <summary>
    /// The colour picker of the plug-ins' lighting pages: a hue ring (its hue, 0-360, in ColorWheelSlider) around a
    /// saturation/lightness triangle (HslTriangle in TriangleGrid) with the cursor CircleRGB. Built in code, not xaml,
    /// so that a plug-in can derive its own ColorPicker from it for its xaml (&lt;local:ColorPicker/&gt;).
    /// The pages read the colour with HSLtoRGB in their MouseLeftButtonDown / PreviewMouseMove handlers; the picker
    /// takes the mouse before them (class handlers run first).
    /// </summary>
    public class ColorPicker : UserControl
    {
        private const double Size = 150, Inner = 58; // the ring: outer radius Size / 2, inner radius Inner
        public Slider ColorWheelSlider = new Slider { Minimum = 0, Maximum = 360, Visibility = Visibility.Collapsed };
        public Grid TriangleGrid = new Grid { Width = ColorElements.Width, Height = ColorElements.Height };
        public Polygon HslTriangle = new Polygon { Points = new PointCollection { new Point(ColorElements.Width / 2, 0),
            new Point(ColorElements.Width, ColorElements.Height), new Point(0, ColorElements.Height) } };
        public Ellipse CircleRGB = new Ellipse { Width = 10, Height = 10, Stroke = Brushes.White, StrokeThickness = 2,
            HorizontalAlignment = HorizontalAlignment.Left, VerticalAlignment = VerticalAlignment.Top, IsHitTestVisible = false };
        private readonly Ellipse m_hueMark = new Ellipse { Width = 8, Height = 8, Stroke = Brushes.White, StrokeThickness = 2, IsHitTestVisible = false };
        private readonly Canvas m_canvas = new Canvas { Width = Size, Height = Size, Background = Brushes.Transparent };
        private Point m_place = new Point(ColorElements.Width / 2, 0);
        private int m_drag; // 1: the ring, 2: the triangle

        public ColorPicker()
        {
            m_canvas.Children.Add(new Image { Source = Paint((int)Size, (int)Size, (x, y) =>
                { double d = Math.Sqrt(Math.Pow(x - Size / 2, 2) + Math.Pow(y - Size / 2, 2));
                  return d >= Inner && d <= Size / 2 ? ColorElements.FromHSL(Angle(new Point(x, y)), 1, 0.5) : null; }) });
            TriangleGrid.Children.Add(HslTriangle);
            TriangleGrid.Children.Add(CircleRGB);
            Canvas.SetLeft(TriangleGrid, (Size - ColorElements.Width) / 2);
            Canvas.SetTop(TriangleGrid, Size / 2 - ColorElements.Height * 2 / 3);
            m_canvas.Children.Add(TriangleGrid);
            m_canvas.Children.Add(m_hueMark);
            Content = new Viewbox { Child = m_canvas };
            ColorWheelSlider.ValueChanged += (s, e) => ShowHue();
            ShowHue();
            MovePlace(m_place);
        }

        /// <summary>The colour at the cursor, in the hue of the ring.</summary>
        public ColorElements HSLtoRGB()
        {
            return ColorElements.FromPlace(ColorWheelSlider.Value, m_place.X, m_place.Y);
        }

        /// <summary>The colour of the ring's hue with saturation S and lightness L; the cursor goes to it.</summary>
        public ColorElements HSLtoRGB(double S, double L)
        {
            return HSLtoRGB(ColorWheelSlider.Value, S, L);
        }

        public ColorElements HSLtoRGB(double H, double S, double L)
        {
            ColorElements ce = ColorElements.FromHSL(H, S, L);
            MovePlace(ColorElements.ToPlace(ce.R, ce.G, ce.B));
            return ce;
        }

        public void RGBtoHSL(double R, double G, double B, ref double H, ref double S, ref double L)
        {
            ColorElements.ToHSL(R, G, B, out H, out S, out L);
        }

        public void RGBtoHSL(int R, int G, int B, out double H, out double S, out double L)
        {
            ColorElements.ToHSL(R, G, B, out H, out S, out L);
        }

        /// <summary>Shows a colour in the picker (its hue on the ring unless it is grey, the cursor on its place) and returns the place.</summary>
        public Point RGBtoHSL(double R, double G, double B)
        {
            double h, s, l;
            ColorElements.ToHSL(R, G, B, out h, out s, out l);
            if (s > 0) ColorWheelSlider.Value = h;
            MovePlace(ColorElements.ToPlace(R, G, B));
            return m_place;
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            Point p = e.GetPosition(m_canvas), t = e.GetPosition(TriangleGrid);
            double d = Math.Sqrt(Math.Pow(p.X - Size / 2, 2) + Math.Pow(p.Y - Size / 2, 2));
            m_drag = d >= Inner && d <= Size / 2 ? 1 : HslTriangle.RenderedGeometry.FillContains(t) ? 2 : 0;
            if (m_drag != 0) CaptureMouse();
            OnPreviewMouseMove(e);
            base.OnPreviewMouseLeftButtonDown(e);
        }

        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            if (e.LeftButton != MouseButtonState.Pressed) m_drag = 0;
            if (m_drag == 1) ColorWheelSlider.Value = Angle(e.GetPosition(m_canvas));
            if (m_drag == 2)
            {
                Point t = e.GetPosition(TriangleGrid);
                ColorElements ce = ColorElements.FromPlace(ColorWheelSlider.Value, t.X, t.Y);
                MovePlace(new Point(ce.X, ce.Y));
            }
            base.OnPreviewMouseMove(e);
        }

        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            m_drag = 0;
            ReleaseMouseCapture();
            base.OnPreviewMouseLeftButtonUp(e);
        }

        private static double Angle(Point p)
        {
            return (Math.Atan2(Size / 2 - p.Y, p.X - Size / 2) * 180 / Math.PI + 360) % 360;
        }

        private void MovePlace(Point p)
        {
            m_place = p;
            CircleRGB.Margin = new Thickness(p.X - CircleRGB.Width / 2, p.Y - CircleRGB.Height / 2, 0, 0);
        }

        private void ShowHue()
        {
            double h = ColorWheelSlider.Value * Math.PI / 180, r = (Size / 2 + Inner) / 2;
            Canvas.SetLeft(m_hueMark, Size / 2 + r * Math.Cos(h) - m_hueMark.Width / 2);
            Canvas.SetTop(m_hueMark, Size / 2 - r * Math.Sin(h) - m_hueMark.Height / 2);
            HslTriangle.Fill = new ImageBrush(Paint((int)Math.Ceiling(ColorElements.Width), (int)Math.Ceiling(ColorElements.Height),
                (x, y) => ColorElements.FromPlace(ColorWheelSlider.Value, x, y))) { Stretch = Stretch.None, AlignmentX = AlignmentX.Left, AlignmentY = AlignmentY.Top };
        }

        private static BitmapSource Paint(int width, int height, Func<double, double, ColorElements> color)
        {
            byte[] pixels = new byte[width * height * 4];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    ColorElements c = color(x + 0.5, y + 0.5);
                    if (c == null) continue;
                    int i = (y * width + x) * 4;
                    pixels[i] = c.B; pixels[i + 1] = c.G; pixels[i + 2] = c.R; pixels[i + 3] = 255;
                }
            return BitmapSource.Create(width, height, 96, 96, PixelFormats.Bgra32, null, pixels, width * 4);
        }
    }
}
