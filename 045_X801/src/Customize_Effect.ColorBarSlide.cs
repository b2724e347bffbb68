/*
 * Builds the color bar previews for the Wave and Ripple effect editors: each colored button on a
 * canvas becomes a gradient stop whose offset is its left position scaled against a 140-pixel bar.
 * lineGradientBrush_Ripple appends one stop per call to the selected Ripple brush, and for the
 * first button it also records the stop in StructLineBrush through SaveColorSliderInfo, which
 * writes a fixed preset under the new value. LineBrushSlider rebuilds the whole selected Wave
 * brush from every button on the Wave canvas. slideLimit and slideLimit_Ripple find the nearest
 * buttons to the left and right of a target position and leave their indexes in the shared
 * iLeftBorder and iRightBorder fields. These methods share the brush arrays, the rect field and
 * the combobox selection indexes with the rest of the partial class.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;



using Microsoft.Win32;
using System.Windows.Controls.Primitives;
using System.Timers;

namespace X801
{
    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>  
    public partial class Customize_Effect : System.Windows.Controls.UserControl
    {
        //Wave - Ripple - 3/4

        void lineGradientBrush_Ripple(int iSelected, double dAddPosition, byte bColorR, byte bColorG, byte bColorB, double dCanvasDistance)
        {
            // iSelected is 1-based and picks button iSelected-1 from rbbtnColorBar_Ripple; a value
            // outside 1..7 matches no branch and the method does nothing.
            double dColorProporty = 0;

            // 0
            if (iSelected == 1)
            {
                // Buttons 0 and 1 get an extra 8 pixels on top of the 16 used by the others, so
                // the same left position yields a larger offset here. For example, left 46 gives
                // (46+16+8)/140 = 0.5.
                dColorProporty = (Canvas.GetLeft(rbbtnColorBar_Ripple[0]) + 16 + 8) / 140;  // Visual Studio 的固定邊距 -> 一格 8 Pixel

                // The stop is appended to the existing stops of the selected Ripple brush, not put
                // in place of one, so repeated calls for the same button add more stops.
                linearBrush_Ripple[iSelectedCombobox_Ripple].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dColorProporty));   // 投影片偏移值

                // FindName on the control template only finds "RectSlider" once the template has
                // been applied; before that, the as-cast leaves rect null and the next line
                // throws.
                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;

                // The slider rectangle and the brush array share the same brush instance, so any
                // later stop added to linearBrush_Ripple at this index also shows on the slider.
                rect.Fill = linearBrush_Ripple[iSelectedCombobox_Ripple];

                // Only the first button's stop is saved into StructLineBrush, at the slot given by
                // the class field count, together with the same offset just used for the brush.
                SaveColorSliderInfo(count, bColorR, bColorG, bColorB, dColorProporty);
            }
            if (iSelected == 2)
            {
                // This is the second button, and it uses the same extra 8 pixels as the first.
                // Left 46 again maps to offset 0.5.
                dColorProporty = (Canvas.GetLeft(rbbtnColorBar_Ripple[1]) + 16 + 8) / 140;

                linearBrush_Ripple[iSelectedCombobox_Ripple].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dColorProporty));   // 投影片偏移值
                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = linearBrush_Ripple[iSelectedCombobox_Ripple];
            }

            // 2
            if (iSelected == 3)
            {
                // From the third button on, the offset is (left+16)/140. Left 54 gives 70/140 =
                // 0.5, and left 124 reaches 1.0.
                dColorProporty = (Canvas.GetLeft(rbbtnColorBar_Ripple[2]) + 16) / 140;

                linearBrush_Ripple[iSelectedCombobox_Ripple].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dColorProporty));   // 投影片偏移值
                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = linearBrush_Ripple[iSelectedCombobox_Ripple];
            }

            // 3
            if (iSelected == 4)
            {
                dColorProporty = (Canvas.GetLeft(rbbtnColorBar_Ripple[3]) + 16) / 140;  

                linearBrush_Ripple[iSelectedCombobox_Ripple].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dColorProporty));   // 投影片偏移值
                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = linearBrush_Ripple[iSelectedCombobox_Ripple];
            }

            // 4
            if (iSelected == 5)
            {
                dColorProporty = (Canvas.GetLeft(rbbtnColorBar_Ripple[4]) + 16) / 140;

                linearBrush_Ripple[iSelectedCombobox_Ripple].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dColorProporty));   // 投影片偏移值
                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = linearBrush_Ripple[iSelectedCombobox_Ripple];
            }

            // 5
            if (iSelected == 6)
            {
                dColorProporty = (Canvas.GetLeft(rbbtnColorBar_Ripple[5]) + 16) / 140;

                linearBrush_Ripple[iSelectedCombobox_Ripple].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dColorProporty));   // 投影片偏移值
                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = linearBrush_Ripple[iSelectedCombobox_Ripple];
            }

            // 6
            if (iSelected == 7)
            {
                dColorProporty = (Canvas.GetLeft(rbbtnColorBar_Ripple[6]) + 16) / 140;                

                linearBrush_Ripple[iSelectedCombobox_Ripple].GradientStops.Add(new GradientStop(Color.FromRgb(bColorR, bColorG, bColorB), dColorProporty));   // 投影片偏移值
                rect = sliderColorBar_Ripple.Template.FindName("RectSlider", sliderColorBar_Ripple) as Rectangle;
                rect.Fill = linearBrush_Ripple[iSelectedCombobox_Ripple];
            }
        }

        // Wave - 2/4

        void slideLimit(double dTarget, int iRadioSelected)
        {
            // m_bMoveFlag is set before any search, so it is raised even when no neighbour is
            // found.
            m_bMoveFlag = true;
            // -99 marks a slot as empty. Any value at or below -1 is skipped by the later "> -1"
            // test, so a real position must be 0 or more to be counted.
            double[] dLeftPiont = new double[] { -99, -99, -99, -99, -99, -99, -99 };
            double[] dRightPiont = new double[] { -99, -99, -99, -99, -99, -99, -99 };

            double dLeft, dRight;
           
            // -2 means "not searched yet". In the loop below it turns into -99 when the first
            // slots find nothing, and -99 is what callers see when no neighbour exists on that
            // side.
            iLeftBorder = -2;
            iRightBorder = -2;

            // Each button on the Wave canvas is sorted by its left edge: strictly right of dTarget
            // goes to the right list, and equal or left goes to the left list. This needs no more
            // than seven children, the array size, with one rbbtnColorBar entry per child.
            for (int i = 0; i < PatternWaveCanvas.Children.Count; i++)
            {
                if (Canvas.GetLeft(rbbtnColorBar[i]) > dTarget)
                    dRightPiont[i] = Canvas.GetLeft(rbbtnColorBar[i]);
                else
                    dLeftPiont[i] = Canvas.GetLeft(rbbtnColorBar[i]);
            }
            
            // iRadioSelected is the 1-based number of the button being moved. Its own entry in the
            // left list is cleared so that it can never be chosen as its own left neighbour.
            if (iRadioSelected == 1)
                dLeftPiont[0] = -99;
            if (iRadioSelected == 2)
                dLeftPiont[1] = -99;
            if (iRadioSelected == 3)
                dLeftPiont[2] = -99;

            if (iRadioSelected == 4)
                dLeftPiont[3] = -99;
            if (iRadioSelected == 5)
                dLeftPiont[4] = -99;
            if (iRadioSelected == 6)
                dLeftPiont[5] = -99;
            if (iRadioSelected == 7)
                dLeftPiont[6] = -99;

            // 140 is the search cap, equal to the bar width. A neighbour must lie strictly less
            // than 140 pixels from dTarget to be picked.
            dRight = 140;
            dLeft = 140;

            // Trimming to seven keeps the search loop inside the seven-slot position arrays.
            if (rbbtnColorBar.Count > 7)  // rbbtnColorBar 會自動多出一項 = 7
                rbbtnColorBar.RemoveAt(7);

            // Each side keeps the slot with the smallest distance so far, and a later slot
            // replaces it only when it is strictly closer. For example, with buttons at 10, 50 and
            // 90, target 50 and iRadioSelected 2: the right side becomes slot 2 (distance 40), and
            // the left side becomes slot 0 (distance 40, because slot 1 was cleared).
            for (int i = 0; i < rbbtnColorBar.Count; i++)
            {
                // Strict less-than means that when two buttons lie at the same distance, the lower
                // index wins.
                if ((Math.Abs(dRightPiont[i] - dTarget) < dRight) && (dRightPiont[i] > -1))
                {
                    dRight = Math.Abs(dRightPiont[i] - dTarget);
                    iRightBorder = i;
                }
                else if (iRightBorder < -1)
                {
                    // This runs only while nothing has been found yet. Once a border holds a real
                    // index, an empty or farther slot leaves it unchanged.
                    iRightBorder = -99;
                }

                // The left side uses the same nearest-within-140 rule, so a button sitting exactly
                // at dTarget, other than the moved one, is a left neighbour with distance 0.
                if ((Math.Abs(dLeftPiont[i] - dTarget) < dLeft) && (dLeftPiont[i] > -1))
                {
                    dLeft = Math.Abs(dLeftPiont[i] - dTarget);
                    iLeftBorder = i;
                }
                else if (iLeftBorder < -1)
                {
                    // If no slot qualifies on this side, iLeftBorder ends at -99.
                    iLeftBorder = -99;
                }
            }
        }

        // Wave - 4/4

        void slideLimit_Ripple(double dTarget, int iRadioSelected)
        {
            // This is the same search as slideLimit, but it reads the Ripple canvas and
            // rbbtnColorBar_Ripple. It writes the same shared iLeftBorder and iRightBorder fields,
            // so the last call of either method decides their values.
            m_bMoveFlag = true;
            double[] dLeftPiont = new double[] { -99, -99, -99, -99, -99, -99, -99 };
            double[] dRightPiont = new double[] { -99, -99, -99, -99, -99, -99, -99 };

            double dLeft, dRight;

            iLeftBorder = -2;
            iRightBorder = -2;

            // The child count of PatternRippleCanvas sets how many button positions are read, so
            // it must not exceed rbbtnColorBar_Ripple's length or seven.
            for (int i = 0; i < PatternRippleCanvas.Children.Count; i++)
            {
                if (Canvas.GetLeft(rbbtnColorBar_Ripple[i]) > dTarget)
                    dRightPiont[i] = Canvas.GetLeft(rbbtnColorBar_Ripple[i]);
                else
                    dLeftPiont[i] = Canvas.GetLeft(rbbtnColorBar_Ripple[i]);
            }

            // The moved Ripple button, numbered 1 to 7, is cleared from the left list so it does
            // not count as its own neighbour.
            if (iRadioSelected == 1)
                dLeftPiont[0] = -99;
            if (iRadioSelected == 2)
                dLeftPiont[1] = -99;
            if (iRadioSelected == 3)
                dLeftPiont[2] = -99;

            if (iRadioSelected == 4)
                dLeftPiont[3] = -99;
            if (iRadioSelected == 5)
                dLeftPiont[4] = -99;
            if (iRadioSelected == 6)
                dLeftPiont[5] = -99;
            if (iRadioSelected == 7)
                dLeftPiont[6] = -99;

            dRight = 140;
            dLeft = 140;

            if (rbbtnColorBar_Ripple.Count > 7)  // rbbtnColorBar 會自動多出一項 = 7
                rbbtnColorBar_Ripple.RemoveAt(7);

            // Nearest-neighbour pass with the 140-pixel cap. For example, buttons at 20 and 100
            // with target 60 give left slot 0 and right slot 1, both at distance 40.
            for (int i = 0; i < rbbtnColorBar_Ripple.Count; i++)
            {
                if ((Math.Abs(dRightPiont[i] - dTarget) < dRight) && (dRightPiont[i] > -1))
                {
                    dRight = Math.Abs(dRightPiont[i] - dTarget);
                    iRightBorder = i;
                }
                else if (iRightBorder < -1)
                {
                    iRightBorder = -99;
                }

                if ((Math.Abs(dLeftPiont[i] - dTarget) < dLeft) && (dLeftPiont[i] > -1))
                {
                    dLeft = Math.Abs(dLeftPiont[i] - dTarget);
                    iLeftBorder = i;
                }
                else if (iLeftBorder < -1)
                {
                    iLeftBorder = -99;
                }
            }
        }

        /// <summary>
        /// StructLineBrush holds up to seven color stops. A dproporty of -1 marks a slot as unused.
        /// </summary>
        private void SaveColorSliderInfo(int iIndex, byte bColorR, byte bColorG, byte bColorB, double dColorproporty)
        {
            // Slots from iIndex up to 6 are first marked unused. The preset writes below can then
            // fill some of them back, so only preset slots beyond its stop count stay at -1.
            for (int i = iIndex; i < 7; i++)
            {
                StructLineBrush[i].dproporty = -1;
            }

            // Preset 0 writes slot 0 only, as red at offset 0, and does not store the given color.
            if (iSelectedCombobox == 0)
            {
                StructLineBrush[0].bColorR = 255;
                StructLineBrush[0].bColorG = 0;
                StructLineBrush[0].bColorB = 0;
                StructLineBrush[0].dproporty = 0;
            }
            // Preset 1 has two stops (0.5 and 1). Slot iIndex is then overwritten with the
            // caller's color and offset, so with iIndex 1 the second preset stop is replaced.
            if (iSelectedCombobox == 1)
            {
                StructLineBrush[0].bColorR = 255;
                StructLineBrush[0].bColorG = 0;
                StructLineBrush[0].bColorB = 0;
                StructLineBrush[0].dproporty = 0.5;

                StructLineBrush[1].bColorR = 10;
                StructLineBrush[1].bColorG = 255;
                StructLineBrush[1].bColorB = 240;
                StructLineBrush[1].dproporty = 1;

                // The caller's stop is written after the preset, so it always wins over the preset
                // value in slot iIndex.
                StructLineBrush[iIndex].bColorR = bColorR;
                StructLineBrush[iIndex].bColorG = bColorG;
                StructLineBrush[iIndex].bColorB = bColorB;
                StructLineBrush[iIndex].dproporty = dColorproporty;
            }
            if (iSelectedCombobox == 2)
            {
                StructLineBrush[0].bColorR = 100;
                StructLineBrush[0].bColorG = 25;
                StructLineBrush[0].bColorB = 255;
                StructLineBrush[0].dproporty = 0;

                StructLineBrush[1].bColorR = 235;
                StructLineBrush[1].bColorG = 70;
                StructLineBrush[1].bColorB = 0;
                StructLineBrush[1].dproporty = 0.28;

                StructLineBrush[2].bColorR = 80;
                StructLineBrush[2].bColorG = 25;
                StructLineBrush[2].bColorB = 255;
                StructLineBrush[2].dproporty = 1;

                StructLineBrush[iIndex].bColorR = bColorR;
                StructLineBrush[iIndex].bColorG = bColorG;
                StructLineBrush[iIndex].bColorB = bColorB;
                StructLineBrush[iIndex].dproporty = dColorproporty;
            }
            // Preset 3 has four stops. For example, with iIndex 2, slots 2 to 6 are reset, then
            // refilled up to slot 3, and slot 2 takes the new color. That leaves slot 3 at 1 and
            // slots 4 to 6 at -1.
            if (iSelectedCombobox == 3)
            {
                StructLineBrush[0].bColorR = 10;
                StructLineBrush[0].bColorG = 10;
                StructLineBrush[0].bColorB = 240;
                StructLineBrush[0].dproporty = 0;

                StructLineBrush[1].bColorR = 235;
                StructLineBrush[1].bColorG = 10;
                StructLineBrush[1].bColorB = 210;
                StructLineBrush[1].dproporty = 0.26;

                StructLineBrush[2].bColorR = 235;
                StructLineBrush[2].bColorG = 200;
                StructLineBrush[2].bColorB = 100;
                StructLineBrush[2].dproporty = 0.48;

                StructLineBrush[3].bColorR = 70;
                StructLineBrush[3].bColorG = 25;
                StructLineBrush[3].bColorB = 255;
                StructLineBrush[3].dproporty = 1;

                StructLineBrush[iIndex].bColorR = bColorR;
                StructLineBrush[iIndex].bColorG = bColorG;
                StructLineBrush[iIndex].bColorB = bColorB;
                StructLineBrush[iIndex].dproporty = dColorproporty;
            }
            // Preset 4 fills all seven slots with offsets spaced by 0.17 from 0 to 1, so after the
            // reset nothing stays at -1 except through the caller's own value.
            if (iSelectedCombobox == 4)
            {
                StructLineBrush[0].bColorR = 255;
                StructLineBrush[0].bColorG = 0;
                StructLineBrush[0].bColorB = 0;
                StructLineBrush[0].dproporty = 0;

                StructLineBrush[1].bColorR = 255;
                StructLineBrush[1].bColorG = 0;
                StructLineBrush[1].bColorB = 255;
                StructLineBrush[1].dproporty = 0.17;

                StructLineBrush[2].bColorR = 0;
                StructLineBrush[2].bColorG = 0;
                StructLineBrush[2].bColorB = 255;
                StructLineBrush[2].dproporty = 0.34;

                StructLineBrush[3].bColorR = 0;
                StructLineBrush[3].bColorG = 255;
                StructLineBrush[3].bColorB = 255;
                StructLineBrush[3].dproporty = 0.51;

                StructLineBrush[4].bColorR = 0;
                StructLineBrush[4].bColorG = 255;
                StructLineBrush[4].bColorB = 0;
                StructLineBrush[4].dproporty = 0.68;

                StructLineBrush[5].bColorR = 255;
                StructLineBrush[5].bColorG = 255;
                StructLineBrush[5].bColorB = 0;
                StructLineBrush[5].dproporty = 0.85;

                StructLineBrush[6].bColorR = 255;
                StructLineBrush[6].bColorG = 0;
                StructLineBrush[6].bColorB = 0;
                StructLineBrush[6].dproporty = 1;


                // An iIndex of 7 or more would make the reset loop empty but would index past the
                // seven slots here.
                StructLineBrush[iIndex].bColorR = bColorR;
                StructLineBrush[iIndex].bColorG = bColorG;
                StructLineBrush[iIndex].bColorB = bColorB;
                StructLineBrush[iIndex].dproporty = dColorproporty;
            }
        }

        /// <summary>
        /// Rebuilds the selected Wave brush from scratch using the current button positions and
        /// colors. It then shows the result on both the slider rectangle and the combobox item
        /// rectangle.
        /// </summary>
        void LineBrushSlider()
        {
            Color[] gradientcolor;
            double[] proportion;
            
            // Every pass assigns a new empty brush to the selected slot, so the slot ends up empty
            // before the stops are added. Brushes at other indexes are not changed.
            for (int i = 0; i < linearBrush.Length; i++)
                    linearBrush[iSelectedCombobox] = new LinearGradientBrush();

            gradientcolor = new Color[7];
            proportion = new double[7];

            // An empty canvas skips the rebuild, which leaves the selected slot as the new empty
            // brush without reassigning either rectangle's Fill.
            if (PatternWaveCanvas.Children.Count > 0)
            {
                for (int a = 0; a < PatternWaveCanvas.Children.Count; a++)
                {
                    // Children are read in index order, so stops are added in button order rather
                    // than sorted by position.
                    proportion[a] = Canvas.GetLeft(rbbtnColorBar[a]);

                    var brush = rbbtnColorBar[a].Background;

                    // Only solid-color backgrounds supply a color. Any other brush leaves that
                    // entry of gradientcolor at its default value.
                    if (brush is SolidColorBrush)
                    {
                        Color color = ((SolidColorBrush)brush).Color;
                        String gg = color.ToString();

                        // The color is converted to its string form and parsed back, which yields
                        // a Color with the same channels.
                        gradientcolor[a] = (Color)ColorConverter.ConvertFromString(gg);
                    }
                }

                // The switch adds one stop per button, up to seven. Any other count falls to the
                // default case and changes nothing visible.
                switch (PatternWaveCanvas.Children.Count)
                {
                    case 1:
                        // The offset is (left+10)/140. A button at left 60 lands at 70/140 = 0.5,
                        // and one at left 130 lands at 1.0.
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[0].R), Convert.ToByte(gradientcolor[0].G), Convert.ToByte(gradientcolor[0].B)), (proportion[0] + 10) / 140));
                        // The slider template's "RectSlider" must already exist, or rect is null
                        // and setting Fill throws.
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        // The combobox preview and the slider rectangle share the same brush
                        // instance, so both show identical gradients.
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;
                    case 2:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[0].R), Convert.ToByte(gradientcolor[0].G), Convert.ToByte(gradientcolor[0].B)), (proportion[0] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[1].R), Convert.ToByte(gradientcolor[1].G), Convert.ToByte(gradientcolor[1].B)), (proportion[1] + 10) / 140));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;
                    case 3:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[0].R), Convert.ToByte(gradientcolor[0].G), Convert.ToByte(gradientcolor[0].B)), (proportion[0] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[1].R), Convert.ToByte(gradientcolor[1].G), Convert.ToByte(gradientcolor[1].B)), (proportion[1] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[2].R), Convert.ToByte(gradientcolor[2].G), Convert.ToByte(gradientcolor[2].B)), (proportion[2] + 10) / 140));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;
                    case 4:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[0].R), Convert.ToByte(gradientcolor[0].G), Convert.ToByte(gradientcolor[0].B)), (proportion[0] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[1].R), Convert.ToByte(gradientcolor[1].G), Convert.ToByte(gradientcolor[1].B)), (proportion[1] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[2].R), Convert.ToByte(gradientcolor[2].G), Convert.ToByte(gradientcolor[2].B)), (proportion[2] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[3].R), Convert.ToByte(gradientcolor[3].G), Convert.ToByte(gradientcolor[3].B)), (proportion[3] + 10) / 140));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;
                    case 5:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[0].R), Convert.ToByte(gradientcolor[0].G), Convert.ToByte(gradientcolor[0].B)), (proportion[0] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[1].R), Convert.ToByte(gradientcolor[1].G), Convert.ToByte(gradientcolor[1].B)), (proportion[1] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[2].R), Convert.ToByte(gradientcolor[2].G), Convert.ToByte(gradientcolor[2].B)), (proportion[2] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[3].R), Convert.ToByte(gradientcolor[3].G), Convert.ToByte(gradientcolor[3].B)), (proportion[3] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[4].R), Convert.ToByte(gradientcolor[4].G), Convert.ToByte(gradientcolor[4].B)), (proportion[4] + 10) / 140));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;
                    case 6:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[0].R), Convert.ToByte(gradientcolor[0].G), Convert.ToByte(gradientcolor[0].B)), (proportion[0] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[1].R), Convert.ToByte(gradientcolor[1].G), Convert.ToByte(gradientcolor[1].B)), (proportion[1] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[2].R), Convert.ToByte(gradientcolor[2].G), Convert.ToByte(gradientcolor[2].B)), (proportion[2] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[3].R), Convert.ToByte(gradientcolor[3].G), Convert.ToByte(gradientcolor[3].B)), (proportion[3] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[4].R), Convert.ToByte(gradientcolor[4].G), Convert.ToByte(gradientcolor[4].B)), (proportion[4] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[5].R), Convert.ToByte(gradientcolor[5].G), Convert.ToByte(gradientcolor[5].B)), (proportion[5] + 10) / 140));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;
                    case 7:
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[0].R), Convert.ToByte(gradientcolor[0].G), Convert.ToByte(gradientcolor[0].B)), (proportion[0] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[1].R), Convert.ToByte(gradientcolor[1].G), Convert.ToByte(gradientcolor[1].B)), (proportion[1] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[2].R), Convert.ToByte(gradientcolor[2].G), Convert.ToByte(gradientcolor[2].B)), (proportion[2] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[3].R), Convert.ToByte(gradientcolor[3].G), Convert.ToByte(gradientcolor[3].B)), (proportion[3] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[4].R), Convert.ToByte(gradientcolor[4].G), Convert.ToByte(gradientcolor[4].B)), (proportion[4] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[5].R), Convert.ToByte(gradientcolor[5].G), Convert.ToByte(gradientcolor[5].B)), (proportion[5] + 10) / 140));
                        linearBrush[iSelectedCombobox].GradientStops.Add(new GradientStop(Color.FromRgb(Convert.ToByte(gradientcolor[6].R), Convert.ToByte(gradientcolor[6].G), Convert.ToByte(gradientcolor[6].B)), (proportion[6] + 10) / 140));
                        rect = sliderColorBar_Wave.Template.FindName("RectSlider", sliderColorBar_Wave) as Rectangle;
                        rect.Fill = linearBrush[iSelectedCombobox];
                        RectWaveComboboxitem.Fill = linearBrush[iSelectedCombobox];
                        break;                    
                    // Counts above seven never reach here, because the fill loop above would
                    // already have run past the seven-entry arrays.
                    default:
                        break;
                }
            }
        }
    }
}
