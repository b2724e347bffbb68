using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Claymore
{
    /// <summary>
    /// InitializeComponent (Customize_Effect.Controls.cs) builds the page with no positions or texts; PlaceLayout puts
    /// it in its plainest arrangement: the presets and lists left, the keys where SetKeyCoordinates_* put them, each
    /// effect's controls in reading order below, and each mask over the control it covers.
    /// </summary>
    public partial class Customize_Effect : UserControl
    {
        private void PlaceLayout()
        {
            Width = 951;
            Height = 585;
            At(lblCustomEffectSettings, 20, 10, "Custom Effect Settings");
            At(lblGamingPresets, 20, 40, "Gaming Presets");
            At(ckAll, 20, 70, "All");
            At(ckWASD, 80, 70, "WASD");
            At(ckQWER, 150, 70, "QWER");
            At(ckNumbers, 220, 70, "Numbers");
            At(ckFnKeys, 20, 95, "Fn Keys");
            At(ckArrowKeys, 100, 95, "Arrow Keys");
            At(imgClaymore100p, 320, 80, null);
            At(imgClaymore80p, 320, 80, null);
            At(imgClaymore100p_105, 320, 80, null);
            At(Imgline_02, 0, 260, null);
            At(lblEffect, 20, 270, "Effect");
            At(btnAdd, 120, 272, "+");
            At(btnDelete, 150, 272, "-");
            At(lvEffect, 20, 300, null);
            At(lvAddEffect, 20, 300, null);
            lvEffect.Width = lvAddEffect.Width = 200;
            lvEffect.Height = lvAddEffect.Height = 230;
            At(btnBack, 780, 550, "Back");
            At(btnSave, 860, 550, "Save");
            Text(lblColor_Static, "Color", lblColor_Breathing, "Color", lblSpeed_Breathing, "Speed", lblSpeed_ColorCycle, "Speed",
                rbColor_Wave, "Color", lblColorPattern_Wave, "Color Pattern", lblSpeed_Wave, "Speed", lblDirection_Wave, "Direction",
                rbDirection_Right_Wave, "Right", rbDirection_Left_Wave, "Left", rbDirection_Down_Wave, "Down", rbDirection_Up_Wave, "Up",
                rbColor_Ripple, "Color", rbRandom_Ripple, "Random", lblSpeed_Ripple, "Speed", lblColor_Reactive, "Color",
                lblSpeed_Reactive, "Speed", lblColor_StarryNight, "Color", lblSky_StarryNight, "Sky", rbSkyOn_StarryNight, "On",
                rbSkyOff_StarryNight, "Off", lblStar_StarryNight, "Star", rbStarOn_StarryNight, "Color",
                rbStarRandom_StarryNight, "Random", lblSpeed_StarryNight, "Speed", rbColor_Quicksand, "Color",
                rbRandom_Quicksand, "Random", lblSpeed_Quicksand, "Speed");
            foreach (RadioButton rb in new[] { rbSpeed_Slow_Breathing, rbSpeed_Slow_ColorCycle, rbSpeed_Slow_Wave, rbSpeed_Slow_Ripple,
                rbSpeed_Slow_Reactive, rbSpeed_Slow_StarryNight, rbSpeed_Slow_Quicksand })
                rb.Content = "Slow";
            foreach (RadioButton rb in new[] { rbSpeed_Normal_Breathing, rbSpeed_Normal_ColorCycle, rbSpeed_Normal_Wave, rbSpeed_Normal_Ripple,
                rbSpeed_Normal_Reactive, rbSpeed_Normal_StarryNight, rbSpeed_Normal_Quicksand })
                rb.Content = "Normal";
            foreach (RadioButton rb in new[] { rbSpeed_Fast_Breathing, rbSpeed_Fast_ColorCycle, rbSpeed_Fast_Wave, rbSpeed_Fast_Ripple,
                rbSpeed_Fast_Reactive, rbSpeed_Fast_StarryNight, rbSpeed_Fast_Quicksand })
                rb.Content = "Fast";

            foreach (Canvas effect in new[] { Canvas_Static, Canvas_Breathing, Canvas_ColorCycle, Canvas_Wave, Canvas_Ripple,
                Canvas_Reactive, Canvas_StarryNight, Canvas_Quicksand })
            {
                At(effect, 250, 270, null);
                effect.Visibility = Visibility.Hidden;
                Flow(effect);
            }
            Cover(ucColorUpDown_Wave_MaSK, ucColorPicker_Wave, ucColorR_Wave_Mask, ucColorG_Wave_Mask, ucColorB_Wave_Mask, ucColorUpDown_Wave);
            Cover(ucColorUpDown_Ripple_MaSK, ucColorPicker_Ripple, ucColorR_Ripple_Mask, ucColorG_Ripple_Mask, ucColorB_Ripple_Mask, ucColorUpDown_Ripple);
            Cover(ucColorPicker_Quicksand_MaSK, ucColorPicker_Quicksand, ucColorR_Quicksand_Mask, ucColorG_Quicksand_Mask, ucColorB_Quicksand_Mask, ucColorUpDown_Quicksand);
            Cover(rbColorPattern0_Wave_Mask, rbColorPattern0_Wave);
            Cover(rbColorPattern1_Wave_Mask, rbColorPattern1_Wave);
            Cover(rbColorPattern2_Wave_Mask, rbColorPattern2_Wave);
            Cover(rbColorRow1_Quicksand_Mask, rbColorRow1_Quicksand);
            Cover(rbColorRow2_Quicksand_Mask, rbColorRow2_Quicksand);
            Cover(rbColorRow3_Quicksand_Mask, rbColorRow3_Quicksand);
            Cover(rbColorRow4_Quicksand_Mask, rbColorRow4_Quicksand);
            Cover(rbColorRow5_Quicksand_Mask, rbColorRow5_Quicksand);
            Cover(rbColorRow6_Quicksand_Mask, rbColorRow6_Quicksand);
            Canvas.SetLeft(loadingCEanimation, 7);
            Canvas.SetTop(loadingCEanimation, 7);
        }

        private static void At(FrameworkElement element, double x, double y, string text)
        {
            Canvas.SetLeft(element, x);
            Canvas.SetTop(element, y);
            if (text != null)
                ((ContentControl)element).Content = text;
        }

        private static void Text(params object[] pairs)
        {
            for (int i = 0; i < pairs.Length; i += 2)
                ((ContentControl)pairs[i]).Content = pairs[i + 1];
        }

        // An effect's controls left to right in their order, a new line where the page ends; masks are laid later.
        private static void Flow(Canvas canvas)
        {
            double x = 0, y = 0, line = 0;
            foreach (FrameworkElement child in canvas.Children)
            {
                if (child is Ellipse || child is Canvas || child is Image)
                    continue;
                child.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                if (x > 0 && x + child.DesiredSize.Width > 680)
                {
                    x = 0;
                    y += line + 6;
                    line = 0;
                }
                Canvas.SetLeft(child, x);
                Canvas.SetTop(child, y);
                x += child.DesiredSize.Width + 8;
                line = Math.Max(line, child.DesiredSize.Height);
            }
        }

        // A mask lies over its control (a picker's round mask over the picker); the R/G/B masks over the three boxes.
        private static void Cover(Shape mask, FrameworkElement picker, Canvas r, Canvas g, Canvas b, StackPanel boxes)
        {
            Cover(mask, picker);
            Canvas[] masks = { r, g, b };
            for (int i = 0; i < 3; i++)
            {
                FrameworkElement box = (FrameworkElement)boxes.Children[i];
                masks[i].Width = box.Width;
                masks[i].Height = box.Height;
                masks[i].Background = new SolidColorBrush(Color.FromArgb(0x80, 0, 0, 0));
                Canvas.SetLeft(masks[i], Canvas.GetLeft(boxes));
                Canvas.SetTop(masks[i], Canvas.GetTop(boxes) + i * box.Height);
            }
        }

        private static void Cover(FrameworkElement mask, FrameworkElement control)
        {
            mask.Width = control.DesiredSize.Width;
            mask.Height = control.DesiredSize.Height;
            Canvas.SetLeft(mask, Canvas.GetLeft(control));
            Canvas.SetTop(mask, Canvas.GetTop(control));
            Brush brush = new SolidColorBrush(Color.FromArgb(0x80, 0, 0, 0));
            if (mask is Shape)
                ((Shape)mask).Fill = brush;
            else
                ((Panel)mask).Background = brush;
        }
    }
}
