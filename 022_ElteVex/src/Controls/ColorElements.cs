using System;
using System.Windows;

namespace ElteVex
{
    /// <summary>
    /// A colour as the lighting pages read it from the ColorPicker (R, G, B) and its place (X, Y) in the picker's
    /// saturation/lightness triangle, with the HSL conversions (H 0-360, S and L 0-1) the picker does.
    /// </summary>
    public class ColorElements
    {
        public byte R, G, B;
        public double X, Y;

        // The triangle as the pages test a place in it: apex (Width / 2, 0) at the top, base Height below it, sides
        // at slope 1.732. The apex holds the pure hue, the bottom left corner white and the bottom right corner black.
        public const double Height = 81.4;
        public const double Width = 2 * Height / 1.732;

        public static implicit operator ColorElements(Point p) { return new ColorElements { X = p.X, Y = p.Y }; }

        public static ColorElements FromRGB(double r, double g, double b)
        {
            return new ColorElements { R = ToByte(r), G = ToByte(g), B = ToByte(b) };
        }

        public static ColorElements FromHSL(double H, double S, double L)
        {
            double c = (1 - Math.Abs(2 * L - 1)) * S, h = ((H % 360) + 360) % 360 / 60;
            double x = c * (1 - Math.Abs(h % 2 - 1)), m = L - c / 2;
            double r = h < 1 || h >= 5 ? c : h < 2 || h >= 4 ? x : 0;
            double g = h >= 1 && h < 3 ? c : h < 4 ? x : 0;
            double b = h >= 3 && h < 5 ? c : h >= 2 ? x : 0;
            return FromRGB((r + m) * 255, (g + m) * 255, (b + m) * 255);
        }

        public static void ToHSL(double R, double G, double B, out double H, out double S, out double L)
        {
            double r = R / 255, g = G / 255, b = B / 255;
            double max = Math.Max(r, Math.Max(g, b)), min = Math.Min(r, Math.Min(g, b)), c = max - min;
            L = (max + min) / 2;
            S = c == 0 ? 0 : c / (1 - Math.Abs(2 * L - 1));
            H = c == 0 ? 0 : max == r ? 60 * (((g - b) / c + 6) % 6) : max == g ? 60 * ((b - r) / c + 2) : 60 * ((r - g) / c + 4);
        }

        /// <summary>The colour of hue H at the place (x, y) of the triangle (a place outside is taken to its edge).</summary>
        public static ColorElements FromPlace(double H, double x, double y)
        {
            double a = Math.Min(1, Math.Max(0, 1 - y / Height));             // share of the pure hue (the chroma)
            double k = Math.Min(1 - a, Math.Max(0, (x - a * Width / 2) / Width)); // share of black
            double w = 1 - a - k;                                              // share of white
            ColorElements hue = FromHSL(H, 1, 0.5);
            ColorElements ce = FromRGB(a * hue.R + w * 255, a * hue.G + w * 255, a * hue.B + w * 255);
            ce.X = a * Width / 2 + k * Width;
            ce.Y = Height * (1 - a);
            return ce;
        }

        /// <summary>The place of a colour in the triangle, on whole pixels as the pages round the triangle's sides.</summary>
        public static Point ToPlace(double R, double G, double B)
        {
            double max = Math.Max(R, Math.Max(G, B)) / 255, a = max - Math.Min(R, Math.Min(G, B)) / 255;
            double y = Height * (1 - a), x = a * Width / 2 + (1 - max) * Width;
            x = Math.Min(Math.Max(x, Math.Round((81.4 - y) / 1.732, 0)), Math.Round((y + 81.404) / 1.732, 0));
            return new Point(x, y);
        }

        private static byte ToByte(double v) { return (byte)Math.Round(Math.Min(255, Math.Max(0, v)), MidpointRounding.AwayFromZero); }
    }
}
