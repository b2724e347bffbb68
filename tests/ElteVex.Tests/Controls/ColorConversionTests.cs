using ElteVex;
using System;
using Xunit;

namespace Tests_Controls
{
    // The ColorPicker's conversions (ColorPicker.HSLtoRGB / RGBtoHSL hand on to these; the picker itself is WPF).
    public class ColorConversionTests
    {
        [Theory]
        [InlineData(0, 1, 0.5, 255, 0, 0)]
        [InlineData(120, 1, 0.5, 0, 255, 0)]
        [InlineData(240, 1, 0.25, 0, 0, 128)]
        [InlineData(30, 1, 0.5, 255, 128, 0)]
        [InlineData(300, 0.5, 0.5, 191, 64, 191)]
        [InlineData(360, 1, 0.5, 255, 0, 0)]
        [InlineData(200, 0, 1, 255, 255, 255)]
        public void HSLtoRGB_GivesKnownColours(double h, double s, double l, int r, int g, int b)
        {
            ColorElements ce = ColorElements.FromHSL(h, s, l);
            Assert.Equal(new[] { r, g, b }, new int[] { ce.R, ce.G, ce.B });
        }

        [Theory]
        [InlineData(255, 0, 0, 0, 1, 0.5)]
        [InlineData(0, 0, 255, 240, 1, 0.5)]
        [InlineData(255, 255, 0, 60, 1, 0.5)]
        [InlineData(0, 128, 128, 180, 1, 0.251)]
        [InlineData(128, 128, 128, 0, 0, 0.502)]
        public void RGBtoHSL_GivesKnownValues(int r, int g, int b, double h, double s, double l)
        {
            double dH, dS, dL;
            ColorElements.ToHSL(r, g, b, out dH, out dS, out dL);
            Assert.Equal(h, dH, 3);
            Assert.Equal(s, dS, 3);
            Assert.Equal(l, dL, 3);
        }

        [Fact]
        public void EveryColour_RoundTripsThroughHSL_AndThroughItsPlaceInTheTriangle()
        {
            for (int r = 0; r < 256; r += 5)
                for (int g = 0; g < 256; g += 5)
                    for (int b = 0; b < 256; b += 5)
                    {
                        double h, s, l;
                        ColorElements.ToHSL(r, g, b, out h, out s, out l);
                        ColorElements back = ColorElements.FromHSL(h, s, l);
                        Assert.Equal(new[] { r, g, b }, new int[] { back.R, back.G, back.B });

                        // the place the picker shows it at passes the pages' test of the triangle ...
                        System.Windows.Point p = ColorElements.ToPlace(r, g, b);
                        Assert.True(p.Y >= 0 && p.Y <= ColorElements.Height);
                        Assert.True(p.X >= Math.Round((81.4 - p.Y) / 1.732, 0) && p.X <= Math.Round((p.Y + 81.404) / 1.732, 0));
                        // ... and the colour read there (HSLtoRGB()) is the same colour
                        ColorElements there = ColorElements.FromPlace(h, p.X, p.Y);
                        Assert.True(Math.Abs(there.R - r) <= 2 && Math.Abs(there.G - g) <= 2 && Math.Abs(there.B - b) <= 2, $"{r},{g},{b}");
                    }
        }
    }
}
